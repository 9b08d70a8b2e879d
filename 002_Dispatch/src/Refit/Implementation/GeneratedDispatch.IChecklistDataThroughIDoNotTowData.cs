/*
 * Implements a group of HTTP data-access interfaces by turning each interface call into a Refit
 * request. Every method puts its arguments into an object array and asks the shared
 * IRequestBuilder for the request delegate that matches the method name and parameter types. It
 * then invokes that delegate with the class's HttpClient and casts the returned object to the task
 * type the interface declares. Each constructor stores the client and builder once, and every call
 * uses them. Most operations appear twice, as a public method and as an explicit interface
 * implementation, and both copies build the same request.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using DispatchRefitInternalGenerated;
using Refit;

#nullable disable

namespace Refit.Implementation
{
    internal static partial class GeneratedDispatch
    {
        partial class DispatchDataAccessIChecklistData : global::Dispatch.DataAccess.IChecklistData
        {
            /// <summary>
            /// This is an explicit interface implementation, so it is reached only through an
            /// IChecklistData reference. It reads requestBuilder and Client, so both must hold
            /// values before it runs.
            /// </summary>
            System.Threading.Tasks.Task<Refit.ApiResponse<bool>> global::Dispatch.DataAccess.IChecklistData.DeleteAll()
            {
                // With no parameters the argument array is empty. It has to match the Type array
                // passed below, which is also empty, one entry per parameter.
                var arguments = new object[] {  };
                // The builder finds the method by the name "DeleteAll" plus an empty type list,
                // then returns a delegate typed as object. The cast to Task<ApiResponse<bool>>
                // must match the interface's return type exactly, because Task<T> has no variance
                // and a mismatch throws InvalidCastException at run time.
                return (Task<Refit.ApiResponse<System.Boolean>>) ((Func<HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("DeleteAll", new Type[] { }, null))(Client, arguments);
            }

            /// <summary>
            /// The list of location ids goes in as the single argument. A null list is placed in
            /// the array unchanged, and the builder's delegate decides what the request does with
            /// it.
            /// </summary>
            System.Threading.Tasks.Task<Refit.ApiResponse<System.Collections.Generic.List<Dispatch.Models.Reminder.ChecklistModel>>> global::Dispatch.DataAccess.IChecklistData.GetActive(System.Collections.Generic.List<System.Int32> locations)
            {
                var arguments = new object[] { locations };
                // typeof(List<int>) must equal the interface parameter type exactly, because the
                // builder uses the name and this type list together to pick the method.
                return (Task<Refit.ApiResponse<System.Collections.Generic.List<Dispatch.Models.Reminder.ChecklistModel>>>) ((Func<HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("GetActive", new Type[] { typeof(System.Collections.Generic.List<System.Int32>) }, null))(Client, arguments);
            }
        }

        /// <summary>
        /// These attributes keep the class out of code-coverage reports, make the debugger step
        /// over it as non-user code, and hide it from IntelliSense through
        /// EditorBrowsableState.Never. Preserve is applied from the DispatchRefitInternalGenerated
        /// namespace.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::DispatchRefitInternalGenerated.Preserve]
        [global::System.Reflection.Obfuscation(Exclude=true)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        class DispatchDataAccessICityData : global::Dispatch.DataAccess.ICityData
        {
            /// <summary>
            /// Maps a method name and parameter types to a delegate that performs the HTTP call. It
            /// is set once in the constructor and read by every method of the class.
            /// </summary>
            readonly IRequestBuilder requestBuilder;

            /// <summary>
            /// Both dependencies are stored as given, with no null check. A null builder therefore
            /// only shows up as a NullReferenceException when a method is first called.
            /// </summary>
            public DispatchDataAccessICityData(HttpClient client, IRequestBuilder requestBuilder)
            {
                Client = client;
                this.requestBuilder = requestBuilder;
            }

            /// <summary>
            /// Get-only, so the client given to the constructor is the one every request from this
            /// instance goes through.
            /// </summary>
            public HttpClient Client { get; }
            /// <summary>
            /// This is the public counterpart of the explicit ICityData.Create below. A caller
            /// holding the concrete class binds here, and a caller holding the interface binds to
            /// the explicit version; both send the same request.
            /// </summary>
            public Task<ApiResponse<bool>> Create(string city)
            {
                var arguments = new object[] { city };
                // The city string goes into the array as it is. typeof(string) tells the builder
                // which Create to resolve.
                return (Task<ApiResponse<bool>>) ((Func<HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("Create", new Type[] { typeof(string) }, null))(Client, arguments);
            }

            /// <summary>
            /// id is an int, so placing it in the object array boxes it. The builder's delegate
            /// reads it back from that array by position.
            /// </summary>
            public Task<ApiResponse<bool>> Delete(int id)
            {
                var arguments = new object[] { id };
                return (Task<ApiResponse<bool>>) ((Func<HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("Delete", new Type[] { typeof(int) }, null))(Client, arguments);
            }

            /// <summary>
            /// The name "Get" alone cannot identify a method when an interface overloads it, so the
            /// Type array travels with it. Here { typeof(string) } selects the search overload that
            /// returns a list of CityModel.
            /// </summary>
            public Task<ApiResponse<List<Dispatch.Models.CityModel>>> Get(string searchTerm)
            {
                var arguments = new object[] { searchTerm };
                return (Task<ApiResponse<List<Dispatch.Models.CityModel>>>) ((Func<HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("Get", new Type[] { typeof(string) }, null))(Client, arguments);
            }

            /// <summary>
            /// Explicit implementation used when the object is called through ICityData. Its body
            /// repeats the public Create, so a change to the request for one has to be made in both
            /// to keep the two paths consistent.
            /// </summary>
            Task<Refit.ApiResponse<bool>> global::Dispatch.DataAccess.ICityData.Create(string city)
            {
                var arguments = new object[] { city };
                return (Task<ApiResponse<bool>>) ((Func<HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("Create", new Type[] { typeof(string) }, null))(Client, arguments);
            }

            Task<Refit.ApiResponse<bool>> global::Dispatch.DataAccess.ICityData.Delete(int id)
            {
                var arguments = new object[] { id };
                return (Task<ApiResponse<bool>>) ((Func<HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("Delete", new Type[] { typeof(int) }, null))(Client, arguments);
            }

            Task<Refit.ApiResponse<System.Collections.Generic.List<Dispatch.Models.CityModel>>> global::Dispatch.DataAccess.ICityData.Get(string searchTerm)
            {
                var arguments = new object[] { searchTerm };
                // The fully qualified List type in the signature and the short form in the cast
                // name the same type, so the cast matches the interface's declared return.
                return (Task<ApiResponse<System.Collections.Generic.List<Dispatch.Models.CityModel>>>) ((Func<HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("Get", new Type[] { typeof(string) }, null))(Client, arguments);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::DispatchRefitInternalGenerated.Preserve]
        [global::System.Reflection.Obfuscation(Exclude=true)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        class DispatchDataAccessICreditData : global::Dispatch.DataAccess.ICreditData
        {
            /// <summary>
            /// Same role as in the other classes: a builder kept for every call this instance
            /// makes.
            /// </summary>
            readonly IRequestBuilder requestBuilder;

            /// <summary>
            /// The HttpClient becomes Client and the builder is kept for every call.
            /// </summary>
            public DispatchDataAccessICreditData(HttpClient client, IRequestBuilder requestBuilder)
            {
                Client = client;
                this.requestBuilder = requestBuilder;
            }

            public HttpClient Client { get; }
            /// <summary>
            /// GetBalance takes no arguments, so both the argument array and the Type array are
            /// empty. The result is a single CreditBalance wrapped in ApiResponse, not a list.
            /// </summary>
            public Task<ApiResponse<Dispatch.Classes.CreditBalance>> GetBalance()
            {
                var arguments = new object[] {  };
                return (Task<ApiResponse<Dispatch.Classes.CreditBalance>>) ((Func<HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("GetBalance", new Type[] { }, null))(Client, arguments);
            }

            /// <summary>
            /// Interface path for GetBalance. It builds the identical request to the public method
            /// above.
            /// </summary>
            Task<Refit.ApiResponse<Dispatch.Classes.CreditBalance>> global::Dispatch.DataAccess.ICreditData.GetBalance()
            {
                var arguments = new object[] {  };
                return (Task<ApiResponse<Dispatch.Classes.CreditBalance>>) ((Func<HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("GetBalance", new Type[] { }, null))(Client, arguments);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::DispatchRefitInternalGenerated.Preserve]
        [global::System.Reflection.Obfuscation(Exclude=true)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        class DispatchDataAccessIDefaultValueData : global::Dispatch.DataAccess.IDefaultValueData
        {
            readonly IRequestBuilder requestBuilder;

            /// <summary>
            /// Follows the same constructor pattern: the client is exposed as Client, and the
            /// builder is kept privately.
            /// </summary>
            public DispatchDataAccessIDefaultValueData(HttpClient client, IRequestBuilder requestBuilder)
            {
                Client = client;
                this.requestBuilder = requestBuilder;
            }

            public HttpClient Client { get; }
            /// <summary>
            /// The whole DefaultValueModel is sent as one argument. How it is written into the
            /// request is decided by the delegate the builder returns.
            /// </summary>
            public Task<ApiResponse<bool>> Create(Dispatch.Models.DefaultValueModel defaultValue)
            {
                var arguments = new object[] { defaultValue };
                return (Task<ApiResponse<bool>>) ((Func<HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("Create", new Type[] { typeof(Dispatch.Models.DefaultValueModel) }, null))(Client, arguments);
            }

            /// <summary>
            /// Get(int) and Get() share a name, and the builder tells them apart only by the Type
            /// array: { typeof(int) } here, an empty array below. For locationId = 5 the arguments
            /// are { 5 } and the reply is one DefaultValueModel rather than a list.
            /// </summary>
            public Task<ApiResponse<Dispatch.Models.DefaultValueModel>> Get(int locationId)
            {
                var arguments = new object[] { locationId };
                return (Task<ApiResponse<Dispatch.Models.DefaultValueModel>>) ((Func<HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("Get", new Type[] { typeof(int) }, null))(Client, arguments);
            }

            public Task<ApiResponse<List<Dispatch.Models.DefaultValueModel>>> Get()
            {
                var arguments = new object[] {  };
                // The empty Type array picks the parameterless Get, whose result is a list.
                // Passing { typeof(int) } here instead would resolve the single-item Get, whose
                // task type cannot be cast to the list task type.
                return (Task<ApiResponse<List<Dispatch.Models.DefaultValueModel>>>) ((Func<HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("Get", new Type[] { }, null))(Client, arguments);
            }

            /// <summary>
            /// Update sends the model the same way Create does. Only the method name string decides
            /// which request the builder produces.
            /// </summary>
            public Task<ApiResponse<bool>> Update(Dispatch.Models.DefaultValueModel defaultValue)
            {
                var arguments = new object[] { defaultValue };
                return (Task<ApiResponse<bool>>) ((Func<HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("Update", new Type[] { typeof(Dispatch.Models.DefaultValueModel) }, null))(Client, arguments);
            }

            /// <summary>
            /// The type array must follow the interface's parameter order so the method is found.
            /// The object array { locationId, token } must follow the same order so each value
            /// reaches its parameter.
            /// </summary>
            public Task<ApiResponse<bool>> UpdateOnHoldSlackToken(int locationId, string token)
            {
                var arguments = new object[] { locationId, token };
                return (Task<ApiResponse<bool>>) ((Func<HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("UpdateOnHoldSlackToken", new Type[] { typeof(int), typeof(string) }, null))(Client, arguments);
            }

            /// <summary>
            /// The explicit IDefaultValueData implementations start here. Each repeats the request
            /// of the matching public method above.
            /// </summary>
            Task<Refit.ApiResponse<bool>> global::Dispatch.DataAccess.IDefaultValueData.Create(Dispatch.Models.DefaultValueModel defaultValue)
            {
                var arguments = new object[] { defaultValue };
                return (Task<ApiResponse<bool>>) ((Func<HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("Create", new Type[] { typeof(Dispatch.Models.DefaultValueModel) }, null))(Client, arguments);
            }

            Task<Refit.ApiResponse<Dispatch.Models.DefaultValueModel>> global::Dispatch.DataAccess.IDefaultValueData.Get(int locationId)
            {
                var arguments = new object[] { locationId };
                return (Task<ApiResponse<Dispatch.Models.DefaultValueModel>>) ((Func<HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("Get", new Type[] { typeof(int) }, null))(Client, arguments);
            }

            /// <summary>
            /// Interface path for the parameterless Get. It uses the same empty type array and list
            /// cast as the public version.
            /// </summary>
            Task<Refit.ApiResponse<System.Collections.Generic.List<Dispatch.Models.DefaultValueModel>>> global::Dispatch.DataAccess.IDefaultValueData.Get()
            {
                var arguments = new object[] {  };
                return (Task<ApiResponse<System.Collections.Generic.List<Dispatch.Models.DefaultValueModel>>>) ((Func<HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("Get", new Type[] { }, null))(Client, arguments);
            }

            Task<Refit.ApiResponse<bool>> global::Dispatch.DataAccess.IDefaultValueData.Update(Dispatch.Models.DefaultValueModel defaultValue)
            {
                var arguments = new object[] { defaultValue };
                return (Task<ApiResponse<bool>>) ((Func<HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("Update", new Type[] { typeof(Dispatch.Models.DefaultValueModel) }, null))(Client, arguments);
            }

            /// <summary>
            /// Keeps the same int-then-string order as the public UpdateOnHoldSlackToken, in both
            /// the value array and the Type array.
            /// </summary>
            Task<Refit.ApiResponse<bool>> global::Dispatch.DataAccess.IDefaultValueData.UpdateOnHoldSlackToken(int locationId, string token)
            {
                var arguments = new object[] { locationId, token };
                return (Task<ApiResponse<bool>>) ((Func<HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("UpdateOnHoldSlackToken", new Type[] { typeof(int), typeof(string) }, null))(Client, arguments);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::DispatchRefitInternalGenerated.Preserve]
        [global::System.Reflection.Obfuscation(Exclude=true)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        class DispatchDataAccessIDeletedRecordData : global::Dispatch.DataAccess.IDeletedRecordData
        {
            readonly IRequestBuilder requestBuilder;

            /// <summary>
            /// The constructor stores both dependencies without checks, as in the other classes.
            /// </summary>
            public DispatchDataAccessIDeletedRecordData(HttpClient client, IRequestBuilder requestBuilder)
            {
                Client = client;
                this.requestBuilder = requestBuilder;
            }

            public HttpClient Client { get; }
            /// <summary>
            /// Unlike most Create methods here that return bool, this one returns an int. The task
            /// type in the cast carries that int, so the two must agree or the cast of the
            /// delegate's result fails.
            /// </summary>
            public Task<ApiResponse<int>> Create(Dispatch.Models.Deleted_Record.DeletedRecordModel deletedRecord)
            {
                var arguments = new object[] { deletedRecord };
                return (Task<ApiResponse<int>>) ((Func<HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("Create", new Type[] { typeof(Dispatch.Models.Deleted_Record.DeletedRecordModel) }, null))(Client, arguments);
            }

            /// <summary>
            /// Takes a single search model as its only argument and returns a list of
            /// deleted-record models.
            /// </summary>
            public Task<ApiResponse<List<Dispatch.Models.Deleted_Record.DeletedRecordModel>>> Get(Dispatch.Models.Deleted_Record.DeletedRecordSearchModel deletedRecordSearch)
            {
                var arguments = new object[] { deletedRecordSearch };
                return (Task<ApiResponse<List<Dispatch.Models.Deleted_Record.DeletedRecordModel>>>) ((Func<HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("Get", new Type[] { typeof(Dispatch.Models.Deleted_Record.DeletedRecordSearchModel) }, null))(Client, arguments);
            }

            /// <summary>
            /// Interface path for Create. It builds the same request and int-typed task as the
            /// public method.
            /// </summary>
            Task<Refit.ApiResponse<int>> global::Dispatch.DataAccess.IDeletedRecordData.Create(Dispatch.Models.Deleted_Record.DeletedRecordModel deletedRecord)
            {
                var arguments = new object[] { deletedRecord };
                return (Task<ApiResponse<int>>) ((Func<HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("Create", new Type[] { typeof(Dispatch.Models.Deleted_Record.DeletedRecordModel) }, null))(Client, arguments);
            }

            /// <summary>
            /// Interface path for Get. It uses the same DeletedRecordSearchModel type entry, so it
            /// resolves to the same method.
            /// </summary>
            Task<Refit.ApiResponse<System.Collections.Generic.List<Dispatch.Models.Deleted_Record.DeletedRecordModel>>> global::Dispatch.DataAccess.IDeletedRecordData.Get(Dispatch.Models.Deleted_Record.DeletedRecordSearchModel deletedRecordSearch)
            {
                var arguments = new object[] { deletedRecordSearch };
                return (Task<ApiResponse<System.Collections.Generic.List<Dispatch.Models.Deleted_Record.DeletedRecordModel>>>) ((Func<HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("Get", new Type[] { typeof(Dispatch.Models.Deleted_Record.DeletedRecordSearchModel) }, null))(Client, arguments);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::DispatchRefitInternalGenerated.Preserve]
        [global::System.Reflection.Obfuscation(Exclude=true)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        class DispatchDataAccessIDocumentData : global::Dispatch.DataAccess.IDocumentData
        {
            readonly IRequestBuilder requestBuilder;

            /// <summary>
            /// Stores the client and builder that every document request relies on.
            /// </summary>
            public DispatchDataAccessIDocumentData(HttpClient client, IRequestBuilder requestBuilder)
            {
                Client = client;
                this.requestBuilder = requestBuilder;
            }

            public HttpClient Client { get; }
            /// <summary>
            /// Document creation also yields an int inside ApiResponse, not a bool.
            /// </summary>
            public Task<ApiResponse<int>> Create(Dispatch.Models.Document.DocumentModel document)
            {
                var arguments = new object[] { document };
                return (Task<ApiResponse<int>>) ((Func<HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("Create", new Type[] { typeof(Dispatch.Models.Document.DocumentModel) }, null))(Client, arguments);
            }

            public Task<ApiResponse<bool>> Delete(int id)
            {
                var arguments = new object[] { id };
                return (Task<ApiResponse<bool>>) ((Func<HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("Delete", new Type[] { typeof(int) }, null))(Client, arguments);
            }

            /// <summary>
            /// DeleteDocumentLog has the same single-int shape as Delete. Only the method name
            /// string separates the two requests.
            /// </summary>
            public Task<ApiResponse<bool>> DeleteDocumentLog(int id)
            {
                var arguments = new object[] { id };
                return (Task<ApiResponse<bool>>) ((Func<HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("DeleteDocumentLog", new Type[] { typeof(int) }, null))(Client, arguments);
            }

            /// <summary>
            /// The Type arrays { int, int } here and { int } below choose between the two Get
            /// overloads. For tableId = 3 and primaryKey = 42 the arguments are { 3, 42 } and the
            /// result is a list. Get(42) sends { 42 } and yields a single DocumentModel.
            /// </summary>
            public Task<ApiResponse<List<Dispatch.Models.Document.DocumentModel>>> Get(int tableId, int primaryKey)
            {
                var arguments = new object[] { tableId, primaryKey };
                return (Task<ApiResponse<List<Dispatch.Models.Document.DocumentModel>>>) ((Func<HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("Get", new Type[] { typeof(int), typeof(int) }, null))(Client, arguments);
            }

            public Task<ApiResponse<Dispatch.Models.Document.DocumentModel>> Get(int id)
            {
                var arguments = new object[] { id };
                return (Task<ApiResponse<Dispatch.Models.Document.DocumentModel>>) ((Func<HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("Get", new Type[] { typeof(int) }, null))(Client, arguments);
            }

            /// <summary>
            /// Takes no arguments and returns AccountDocumentLogDto entries from
            /// Common.DTOs.Document, not DocumentModel items.
            /// </summary>
            public Task<ApiResponse<List<Common.DTOs.Document.AccountDocumentLogDto>>> GetDocumentLog()
            {
                var arguments = new object[] {  };
                return (Task<ApiResponse<List<Common.DTOs.Document.AccountDocumentLogDto>>>) ((Func<HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("GetDocumentLog", new Type[] { }, null))(Client, arguments);
            }

            /// <summary>
            /// Has the same parameter shape as Get(int, int) but a different name, so it resolves
            /// to its own request and its reply is a bool.
            /// </summary>
            public Task<ApiResponse<bool>> HasDocuments(int tableId, int primaryKey)
            {
                var arguments = new object[] { tableId, primaryKey };
                return (Task<ApiResponse<bool>>) ((Func<HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("HasDocuments", new Type[] { typeof(int), typeof(int) }, null))(Client, arguments);
            }

            public Task<ApiResponse<bool>> Update(Dispatch.Models.Document.DocumentModel document)
            {
                var arguments = new object[] { document };
                return (Task<ApiResponse<bool>>) ((Func<HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("Update", new Type[] { typeof(Dispatch.Models.Document.DocumentModel) }, null))(Client, arguments);
            }

            /// <summary>
            /// The explicit IDocumentData implementations start here. Each matches one public
            /// method above and sends the same request.
            /// </summary>
            Task<Refit.ApiResponse<int>> global::Dispatch.DataAccess.IDocumentData.Create(Dispatch.Models.Document.DocumentModel document)
            {
                var arguments = new object[] { document };
                return (Task<ApiResponse<int>>) ((Func<HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("Create", new Type[] { typeof(Dispatch.Models.Document.DocumentModel) }, null))(Client, arguments);
            }

            Task<Refit.ApiResponse<bool>> global::Dispatch.DataAccess.IDocumentData.Delete(int id)
            {
                var arguments = new object[] { id };
                return (Task<ApiResponse<bool>>) ((Func<HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("Delete", new Type[] { typeof(int) }, null))(Client, arguments);
            }

            Task<Refit.ApiResponse<bool>> global::Dispatch.DataAccess.IDocumentData.DeleteDocumentLog(int id)
            {
                var arguments = new object[] { id };
                return (Task<ApiResponse<bool>>) ((Func<HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("DeleteDocumentLog", new Type[] { typeof(int) }, null))(Client, arguments);
            }

            /// <summary>
            /// Written with full namespaces, but this is the same List&lt;DocumentModel&gt; task
            /// type as the public Get(int, int), selected by the same { int, int } type array.
            /// </summary>
            Task<Refit.ApiResponse<System.Collections.Generic.List<Dispatch.Models.Document.DocumentModel>>> global::Dispatch.DataAccess.IDocumentData.Get(int tableId, int primaryKey)
            {
                var arguments = new object[] { tableId, primaryKey };
                return (Task<ApiResponse<System.Collections.Generic.List<Dispatch.Models.Document.DocumentModel>>>) ((Func<HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("Get", new Type[] { typeof(int), typeof(int) }, null))(Client, arguments);
            }

            /// <summary>
            /// The single-int overload, picked by { typeof(int) }, returns one DocumentModel.
            /// </summary>
            Task<Refit.ApiResponse<Dispatch.Models.Document.DocumentModel>> global::Dispatch.DataAccess.IDocumentData.Get(int id)
            {
                var arguments = new object[] { id };
                return (Task<ApiResponse<Dispatch.Models.Document.DocumentModel>>) ((Func<HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("Get", new Type[] { typeof(int) }, null))(Client, arguments);
            }

            Task<Refit.ApiResponse<System.Collections.Generic.List<Common.DTOs.Document.AccountDocumentLogDto>>> global::Dispatch.DataAccess.IDocumentData.GetDocumentLog()
            {
                var arguments = new object[] {  };
                return (Task<ApiResponse<System.Collections.Generic.List<Common.DTOs.Document.AccountDocumentLogDto>>>) ((Func<HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("GetDocumentLog", new Type[] { }, null))(Client, arguments);
            }

            /// <summary>
            /// Interface path for HasDocuments. Its two int arguments keep the tableId, primaryKey
            /// order.
            /// </summary>
            Task<Refit.ApiResponse<bool>> global::Dispatch.DataAccess.IDocumentData.HasDocuments(int tableId, int primaryKey)
            {
                var arguments = new object[] { tableId, primaryKey };
                return (Task<ApiResponse<bool>>) ((Func<HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("HasDocuments", new Type[] { typeof(int), typeof(int) }, null))(Client, arguments);
            }

            Task<Refit.ApiResponse<bool>> global::Dispatch.DataAccess.IDocumentData.Update(Dispatch.Models.Document.DocumentModel document)
            {
                var arguments = new object[] { document };
                return (Task<ApiResponse<bool>>) ((Func<HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("Update", new Type[] { typeof(Dispatch.Models.Document.DocumentModel) }, null))(Client, arguments);
            }
        }

        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::DispatchRefitInternalGenerated.Preserve]
        [global::System.Reflection.Obfuscation(Exclude=true)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        partial class DispatchDataAccessIDoNotTowData : global::Dispatch.DataAccess.IDoNotTowData
        {
            /// <summary>
            /// Builder used by every DoNotTow request. It is set once in the constructor.
            /// </summary>
            readonly IRequestBuilder requestBuilder;

            /// <summary>
            /// Same constructor pattern as the other classes.
            /// </summary>
            public DispatchDataAccessIDoNotTowData(HttpClient client, IRequestBuilder requestBuilder)
            {
                Client = client;
                this.requestBuilder = requestBuilder;
            }

            public HttpClient Client { get; }
            /// <summary>
            /// Sends two arguments of different kinds, the model and an int id. Their order in both
            /// arrays must follow the interface signature.
            /// </summary>
            public Task<ApiResponse<int>> AddByPropertyManagement(Dispatch.Models.DoNotTowModel doNotTow, int propertyManagmentId)
            {
                // Only each argument's position and type reach the builder; this method's own
                // parameter names are not passed.
                var arguments = new object[] { doNotTow, propertyManagmentId };
                return (Task<ApiResponse<int>>) ((Func<HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("AddByPropertyManagement", new Type[] { typeof(Dispatch.Models.DoNotTowModel), typeof(int) }, null))(Client, arguments);
            }

            public Task<ApiResponse<int>> Create(Dispatch.Models.DoNotTowModel doNotTow)
            {
                var arguments = new object[] { doNotTow };
                return (Task<ApiResponse<int>>) ((Func<HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("Create", new Type[] { typeof(Dispatch.Models.DoNotTowModel) }, null))(Client, arguments);
            }

            public Task<ApiResponse<bool>> Delete(int id)
            {
                var arguments = new object[] { id };
                return (Task<ApiResponse<bool>>) ((Func<HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("Delete", new Type[] { typeof(int) }, null))(Client, arguments);
            }

            /// <summary>
            /// DeleteAllExpired takes only a day count, while DeleteExpired below also takes an
            /// account id. Their names differ, so each resolves to its own request, and both return
            /// an int.
            /// </summary>
            public Task<ApiResponse<int>> DeleteAllExpired(int daysExpired)
            {
                var arguments = new object[] { daysExpired };
                return (Task<ApiResponse<int>>) ((Func<HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("DeleteAllExpired", new Type[] { typeof(int) }, null))(Client, arguments);
            }

            /// <summary>
            /// Both values are ints, so the type array { int, int } cannot catch a swap. Reordering
            /// the values would still find the method but send accountId as daysExpired and the
            /// reverse.
            /// </summary>
            public Task<ApiResponse<int>> DeleteExpired(int accountId, int daysExpired)
            {
                var arguments = new object[] { accountId, daysExpired };
                return (Task<ApiResponse<int>>) ((Func<HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("DeleteExpired", new Type[] { typeof(int), typeof(int) }, null))(Client, arguments);
            }

            /// <summary>
            /// Sends a single DTO from Common.DTOs.DoNotTow and returns an int.
            /// </summary>
            public Task<ApiResponse<int>> ExtendExpirationDates(Common.DTOs.DoNotTow.DoNotTowExtendExpirationsDto extension)
            {
                var arguments = new object[] { extension };
                return (Task<ApiResponse<int>>) ((Func<HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("ExtendExpirationDates", new Type[] { typeof(Common.DTOs.DoNotTow.DoNotTowExtendExpirationsDto) }, null))(Client, arguments);
            }

            /// <summary>
            /// Returns one DoNotTowModel for the given id.
            /// </summary>
            public Task<ApiResponse<Dispatch.Models.DoNotTowModel>> Get(int id)
            {
                var arguments = new object[] { id };
                return (Task<ApiResponse<Dispatch.Models.DoNotTowModel>>) ((Func<HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("Get", new Type[] { typeof(int) }, null))(Client, arguments);
            }

            /// <summary>
            /// GetAll takes accountId then userId. Search below puts its string between the same
            /// two ints, so its arrays differ in length and shape.
            /// </summary>
            public Task<ApiResponse<List<Dispatch.Models.DoNotTowModel>>> GetAll(int accountId, int userId)
            {
                var arguments = new object[] { accountId, userId };
                return (Task<ApiResponse<List<Dispatch.Models.DoNotTowModel>>>) ((Func<HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("GetAll", new Type[] { typeof(int), typeof(int) }, null))(Client, arguments);
            }

            /// <summary>
            /// Pairs an int account id with a license string, and the reply is an int rather than a
            /// bool. The { int, string } order must match the interface.
            /// </summary>
            public Task<ApiResponse<int>> IsInDatabase(int accountId, string license)
            {
                var arguments = new object[] { accountId, license };
                return (Task<ApiResponse<int>>) ((Func<HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("IsInDatabase", new Type[] { typeof(int), typeof(string) }, null))(Client, arguments);
            }

            /// <summary>
            /// For accountId = 7, searchTerm = "abc" and userId = 2, the arguments are { 7, "abc",
            /// 2 } with both ints boxed. They are matched by position to { typeof(int),
            /// typeof(string), typeof(int) }.
            /// </summary>
            public Task<ApiResponse<List<Dispatch.Models.DoNotTowModel>>> Search(int accountId, string searchTerm, int userId)
            {
                // Three values in interface order. A null searchTerm is stored as null in the
                // array and passed on unchanged.
                var arguments = new object[] { accountId, searchTerm, userId };
                return (Task<ApiResponse<List<Dispatch.Models.DoNotTowModel>>>) ((Func<HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod("Search", new Type[] { typeof(int), typeof(string), typeof(int) }, null))(Client, arguments);
            }
        }
    }
}
