// This is an auto-generated Refit partial interface implementation
// You should consider including this file in your project
#pragma warning disable
namespace Refit.Implementation
{
    internal static partial class GeneratedDispatch
    {
        partial class DispatchDataAccessIHelpData : global::Dispatch.DataAccess.IHelpData
        {
            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Dispatch.Models.Help.HelpModel>> Get(int id)
            {
                // Arguments are packed by position into an object array, so Get(7) yields { 7 }
                // with the int boxed. Its slot must line up with the slot of typeof(int) in the
                // type list on the next line.
                var arguments = new object[] { id };
                // The builder is asked for a request function by interface method name plus
                // parameter types. The type array is what tells this Get apart from any same-named
                // member, so it must list the declared parameter types exactly and in order.
                var func = requestBuilder.BuildRestResultFuncForMethod("Get", new global::System.Type[] { typeof(int) });
                // The function runs on this instance's Client with the packed arguments and
                // returns a plain object. The cast must name the same ApiResponse payload type as
                // the method signature, or it throws InvalidCastException straight to the caller.
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Dispatch.Models.Help.HelpModel>>)func(Client, arguments);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.Help.HelpModel>>> GetAll()
            {
                // An empty array stands for "no arguments", which keeps GetAll in the same call
                // shape as the one-argument methods.
                var arguments = new object[] {  };
                // An empty Type array selects the parameterless GetAll. A non-empty list would ask
                // for an overload taking those types instead.
                var func = requestBuilder.BuildRestResultFuncForMethod("GetAll", new global::System.Type[] {  });
                // The payload type here is a List of HelpModel rather than a single model. The
                // cast has to match that generic shape exactly, since a Task of one generic type
                // never converts to a Task of another.
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.Help.HelpModel>>>)func(Client, arguments);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<string>> GetHelpPage(string keyword)
            {
                // The keyword string goes in as the only element. If the caller passes null, the
                // array simply holds a null element and it is handed on unchanged.
                var arguments = new object[] { keyword };
                // typeof(string) must match GetHelpPage's declared parameter type. A mismatch
                // makes the builder look for a different, possibly nonexistent, signature.
                var func = requestBuilder.BuildRestResultFuncForMethod("GetHelpPage", new global::System.Type[] { typeof(string) });
                // The result is typed as ApiResponse of string, so the response payload comes back
                // as text rather than as a HelpModel.
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<string>>)func(Client, arguments);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>> Update(global::Dispatch.Models.Help.HelpModel help)
            {
                // The HelpModel is the single argument. How it is placed into the request is
                // decided by the interface declaration the builder reads, not by anything here.
                var arguments = new object[] { help };
                // Update and Create in this class take the same HelpModel type list, so only the
                // method name string separates their lookups. Misspelling it would target the
                // wrong member.
                var func = requestBuilder.BuildRestResultFuncForMethod("Update", new global::System.Type[] { typeof(global::Dispatch.Models.Help.HelpModel) });
                // Update yields ApiResponse of bool, while Create below yields ApiResponse of int.
                // Each cast follows its own signature and cannot be copied between them unchanged.
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>>)func(Client, arguments);
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<int>> global::Dispatch.DataAccess.IHelpData.Create(global::Dispatch.Models.Help.HelpModel help)
            {
                // Explicit interface implementation: this body runs when Create is called through
                // an IHelpData reference.
                var arguments = new object[] { help };
                // The name "Create" and the HelpModel type list identify the IHelpData member the
                // builder reads to shape the request.
                var func = requestBuilder.BuildRestResultFuncForMethod("Create", new global::System.Type[] { typeof(global::Dispatch.Models.Help.HelpModel) });
                // Create's payload is an int, unlike the bool that Update and Delete return.
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<int>>)func(Client, arguments);
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>> global::Dispatch.DataAccess.IHelpData.Delete(int id)
            {
                // The id is boxed into a one-element array, so Delete(3) passes { 3 }.
                var arguments = new object[] { id };
                // Delete and Get both take a single int, so here too the name string alone decides
                // which interface member is looked up.
                var func = requestBuilder.BuildRestResultFuncForMethod("Delete", new global::System.Type[] { typeof(int) });
                // Because the method is not async, any exception from the builder lookup or from
                // the cast is thrown at the call itself rather than stored in the returned Task.
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>>)func(Client, arguments);
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Dispatch.Models.Help.HelpModel>> global::Dispatch.DataAccess.IHelpData.Get(int id)
            {
                // Calls made through an IHelpData reference reach this explicit Get, not the
                // public Get of the same shape. Both bodies must send the same name and types, or
                // the two call paths would issue different requests.
                var arguments = new object[] { id };
                // Same lookup as the public Get: name "Get" with a single int parameter type.
                var func = requestBuilder.BuildRestResultFuncForMethod("Get", new global::System.Type[] { typeof(int) });
                // The cast mirrors the public Get, with a single HelpModel as payload.
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Dispatch.Models.Help.HelpModel>>)func(Client, arguments);
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.Help.HelpModel>>> global::Dispatch.DataAccess.IHelpData.GetAll()
            {
                // This mirrors the public GetAll so that interface callers and concrete-type
                // callers build identical requests.
                var arguments = new object[] {  };
                // The empty type list again picks the parameterless GetAll.
                var func = requestBuilder.BuildRestResultFuncForMethod("GetAll", new global::System.Type[] {  });
                // The payload is a List of HelpModel, matching the public twin.
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.Help.HelpModel>>>)func(Client, arguments);
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<string>> global::Dispatch.DataAccess.IHelpData.GetHelpPage(string keyword)
            {
                // This mirrors the public GetHelpPage. A null keyword is passed along as a null
                // element here too.
                var arguments = new object[] { keyword };
                // The lookup is by name "GetHelpPage" with one string parameter.
                var func = requestBuilder.BuildRestResultFuncForMethod("GetHelpPage", new global::System.Type[] { typeof(string) });
                // The payload is text, as in the public version.
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<string>>)func(Client, arguments);
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>> global::Dispatch.DataAccess.IHelpData.Update(global::Dispatch.Models.Help.HelpModel help)
            {
                // This mirrors the public Update, reached only through an IHelpData reference.
                var arguments = new object[] { help };
                // The HelpModel type list here must stay identical to the one in the public
                // Update.
                var func = requestBuilder.BuildRestResultFuncForMethod("Update", new global::System.Type[] { typeof(global::Dispatch.Models.Help.HelpModel) });
                // The bool payload matches the public Update.
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>>)func(Client, arguments);
            }
        }

        /// <inheritdoc />
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::DispatchRefitInternalGenerated.Preserve]
        [global::System.Reflection.Obfuscation(Exclude=true)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        class DispatchDataAccessIJobData : global::Dispatch.DataAccess.IJobData
        {
            /// <summary>
            /// The builder is assigned once in the constructor and shared by all of this class's
            /// methods. Each method asks it for a request function at call time, and nothing here
            /// stores the returned function.
            /// </summary>
            private readonly global::Refit.IRequestBuilder requestBuilder;

            /// <summary>
            /// Client is set only by the constructor and is the HttpClient that every request
            /// function of this class is run on.
            /// </summary>
            public global::System.Net.Http.HttpClient Client { get; }

            /// <inheritdoc />
            public DispatchDataAccessIJobData(global::System.Net.Http.HttpClient client, global::Refit.IRequestBuilder requestBuilder)
            {
                // No null check is made. A null client is passed straight into each request
                // function, so any failure appears only when a method runs, not at construction.
                Client = client;
                // This.requestBuilder is needed because the parameter has the same name as the
                // field. Without the qualifier the assignment would target the parameter and leave
                // the field null.
                this.requestBuilder = requestBuilder;
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Dispatch.Classes.ReloLetters.Job>> CreateFromTemplate(string templateName)
            {
                // The template name is the single argument, so CreateFromTemplate("a") passes {
                // "a" }.
                var arguments = new object[] { templateName };
                // The lookup uses name "CreateFromTemplate" with one string parameter.
                var func = requestBuilder.BuildRestResultFuncForMethod("CreateFromTemplate", new global::System.Type[] { typeof(string) });
                // The payload is a Job, as for Submit and Update in this class.
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Dispatch.Classes.ReloLetters.Job>>)func(Client, arguments);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Dispatch.Classes.ReloLetters.Job>> Submit(int jobId, string billingType)
            {
                // Order follows the declaration, so Submit(12, "monthly") packs { 12, "monthly" },
                // with jobId first and billingType second.
                var arguments = new object[] { jobId, billingType };
                // The type list { int, string } pairs slot by slot with the argument array above.
                // Reordering one without the other breaks that pairing.
                var func = requestBuilder.BuildRestResultFuncForMethod("Submit", new global::System.Type[] { typeof(int), typeof(string) });
                // The Job payload type must agree with the signature for the cast to succeed.
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Dispatch.Classes.ReloLetters.Job>>)func(Client, arguments);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Dispatch.Classes.ReloLetters.Job>> Update(int jobId, int addressId)
            {
                // Both parameters are int, so Update(5, 9) packs { 5, 9 }. The type list cannot
                // detect a swap of jobId and addressId; only this array's order keeps them apart.
                var arguments = new object[] { jobId, addressId };
                // Two int entries match Update's two int parameters. Only their count and order
                // distinguish it from a one-int member.
                var func = requestBuilder.BuildRestResultFuncForMethod("Update", new global::System.Type[] { typeof(int), typeof(int) });
                // A Job comes back from Update, not a bool as in the other interfaces here.
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Dispatch.Classes.ReloLetters.Job>>)func(Client, arguments);
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Dispatch.Classes.ReloLetters.Job>> global::Dispatch.DataAccess.IJobData.CreateFromTemplate(string templateName)
            {
                // This explicit CreateFromTemplate runs for callers holding an IJobData reference
                // and must stay in step with the public one.
                var arguments = new object[] { templateName };
                // The lookup is identical to the public version's.
                var func = requestBuilder.BuildRestResultFuncForMethod("CreateFromTemplate", new global::System.Type[] { typeof(string) });
                // The Job payload matches the public twin.
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Dispatch.Classes.ReloLetters.Job>>)func(Client, arguments);
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Dispatch.Classes.ReloLetters.Job>> global::Dispatch.DataAccess.IJobData.Submit(int jobId, string billingType)
            {
                // Explicit twin of Submit, using the same jobId then billingType order.
                var arguments = new object[] { jobId, billingType };
                // The type list must match the public Submit's { int, string }.
                var func = requestBuilder.BuildRestResultFuncForMethod("Submit", new global::System.Type[] { typeof(int), typeof(string) });
                // This cast mirrors the public Submit.
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Dispatch.Classes.ReloLetters.Job>>)func(Client, arguments);
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Dispatch.Classes.ReloLetters.Job>> global::Dispatch.DataAccess.IJobData.Update(int jobId, int addressId)
            {
                // Explicit twin of Update, with the same jobId then addressId packing.
                var arguments = new object[] { jobId, addressId };
                // Two int types, as in the public Update.
                var func = requestBuilder.BuildRestResultFuncForMethod("Update", new global::System.Type[] { typeof(int), typeof(int) });
                // This cast mirrors the public Update's Job payload.
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Dispatch.Classes.ReloLetters.Job>>)func(Client, arguments);
            }
        }

        /// <inheritdoc />
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::DispatchRefitInternalGenerated.Preserve]
        [global::System.Reflection.Obfuscation(Exclude=true)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        class DispatchDataAccessILocationData : global::Dispatch.DataAccess.ILocationData
        {
            /// <summary>
            /// This holds the builder that the location methods query for their request functions.
            /// </summary>
            private readonly global::Refit.IRequestBuilder requestBuilder;

            /// <summary>
            /// This is the HttpClient every location request function runs on. It is set once and
            /// has no setter.
            /// </summary>
            public global::System.Net.Http.HttpClient Client { get; }

            /// <inheritdoc />
            public DispatchDataAccessILocationData(global::System.Net.Http.HttpClient client, global::Refit.IRequestBuilder requestBuilder)
            {
                // The client is stored as given, with no check.
                Client = client;
                // The builder is stored as given, so a null builder throws NullReferenceException
                // on the first method call.
                this.requestBuilder = requestBuilder;
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<int>> Create(global::Dispatch.Models.LocationModel location)
            {
                // The LocationModel is the only argument.
                var arguments = new object[] { location };
                // The type list { LocationModel } separates this Create from nothing else by type,
                // so the name "Create" carries the lookup.
                var func = requestBuilder.BuildRestResultFuncForMethod("Create", new global::System.Type[] { typeof(global::Dispatch.Models.LocationModel) });
                // Create returns an int payload here, while Update returns bool.
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<int>>)func(Client, arguments);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.LocationModel>>> Get()
            {
                // The empty argument array marks the parameterless Get overload.
                var arguments = new object[] {  };
                // This class has two members named Get. The empty type array selects Get() rather
                // than Get(int), so this list is what keeps the two overloads apart.
                var func = requestBuilder.BuildRestResultFuncForMethod("Get", new global::System.Type[] {  });
                // The parameterless Get yields a List of LocationModel.
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.LocationModel>>>)func(Client, arguments);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Dispatch.Models.LocationModel>> Get(int id)
            {
                // Get(4) packs { 4 } for the int overload.
                var arguments = new object[] { id };
                // The type list { typeof(int) } selects Get(int id) over the parameterless Get
                // with the same name.
                var func = requestBuilder.BuildRestResultFuncForMethod("Get", new global::System.Type[] { typeof(int) });
                // Get(int) yields a single LocationModel, unlike the list from Get().
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Dispatch.Models.LocationModel>>)func(Client, arguments);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.LocationNameModel>>> GetNames(string searchterm)
            {
                // The search term goes in as-is, and a null term stays a null element.
                var arguments = new object[] { searchterm };
                // A one-string type list picks GetNames(string) over the parameterless GetNames.
                var func = requestBuilder.BuildRestResultFuncForMethod("GetNames", new global::System.Type[] { typeof(string) });
                // Both GetNames overloads yield a List of LocationNameModel, so the cast is the
                // same for each.
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.LocationNameModel>>>)func(Client, arguments);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.LocationNameModel>>> GetNames()
            {
                // No arguments marks the parameterless GetNames.
                var arguments = new object[] {  };
                // The empty type list picks GetNames() rather than GetNames(string).
                var func = requestBuilder.BuildRestResultFuncForMethod("GetNames", new global::System.Type[] {  });
                // The payload type matches the string overload's.
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.LocationNameModel>>>)func(Client, arguments);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>> Update(global::Dispatch.Models.LocationModel location)
            {
                // The LocationModel is the single argument for Update.
                var arguments = new object[] { location };
                // Update shares Create's type list, so the name string decides between them.
                var func = requestBuilder.BuildRestResultFuncForMethod("Update", new global::System.Type[] { typeof(global::Dispatch.Models.LocationModel) });
                // Update yields a bool payload.
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>>)func(Client, arguments);
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<int>> global::Dispatch.DataAccess.ILocationData.Create(global::Dispatch.Models.LocationModel location)
            {
                // Explicit twin of Create, reached through ILocationData references.
                var arguments = new object[] { location };
                // The lookup is the same as the public Create's.
                var func = requestBuilder.BuildRestResultFuncForMethod("Create", new global::System.Type[] { typeof(global::Dispatch.Models.LocationModel) });
                // The int payload matches the public version.
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<int>>)func(Client, arguments);
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.LocationModel>>> global::Dispatch.DataAccess.ILocationData.Get()
            {
                // Explicit twin of the parameterless Get.
                var arguments = new object[] {  };
                // The empty type list must stay empty here to pick the parameterless overload.
                var func = requestBuilder.BuildRestResultFuncForMethod("Get", new global::System.Type[] {  });
                // The List payload matches the public Get().
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.LocationModel>>>)func(Client, arguments);
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Dispatch.Models.LocationModel>> global::Dispatch.DataAccess.ILocationData.Get(int id)
            {
                // Explicit twin of Get(int).
                var arguments = new object[] { id };
                // A single int type picks Get(int id).
                var func = requestBuilder.BuildRestResultFuncForMethod("Get", new global::System.Type[] { typeof(int) });
                // The single LocationModel payload matches.
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Dispatch.Models.LocationModel>>)func(Client, arguments);
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.LocationNameModel>>> global::Dispatch.DataAccess.ILocationData.GetNames(string searchterm)
            {
                // Explicit twin of GetNames(string).
                var arguments = new object[] { searchterm };
                // The string type list picks the search overload.
                var func = requestBuilder.BuildRestResultFuncForMethod("GetNames", new global::System.Type[] { typeof(string) });
                // The List of LocationNameModel payload matches.
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.LocationNameModel>>>)func(Client, arguments);
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.LocationNameModel>>> global::Dispatch.DataAccess.ILocationData.GetNames()
            {
                // Explicit twin of the parameterless GetNames.
                var arguments = new object[] {  };
                // The empty type list picks GetNames().
                var func = requestBuilder.BuildRestResultFuncForMethod("GetNames", new global::System.Type[] {  });
                // The payload matches the public twin.
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.LocationNameModel>>>)func(Client, arguments);
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>> global::Dispatch.DataAccess.ILocationData.Update(global::Dispatch.Models.LocationModel location)
            {
                // Explicit twin of Update.
                var arguments = new object[] { location };
                // The lookup is the same as the public Update's.
                var func = requestBuilder.BuildRestResultFuncForMethod("Update", new global::System.Type[] { typeof(global::Dispatch.Models.LocationModel) });
                // The bool payload matches.
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>>)func(Client, arguments);
            }
        }

        /// <inheritdoc />
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::DispatchRefitInternalGenerated.Preserve]
        [global::System.Reflection.Obfuscation(Exclude=true)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        class DispatchDataAccessIMessageData : global::Dispatch.DataAccess.IMessageData
        {
            /// <summary>
            /// This is the builder the Create methods query. This class shows only Create in its
            /// two forms.
            /// </summary>
            private readonly global::Refit.IRequestBuilder requestBuilder;

            /// <summary>
            /// This is the HttpClient on which the message request function runs.
            /// </summary>
            public global::System.Net.Http.HttpClient Client { get; }

            /// <inheritdoc />
            public DispatchDataAccessIMessageData(global::System.Net.Http.HttpClient client, global::Refit.IRequestBuilder requestBuilder)
            {
                // The client is stored without a check.
                Client = client;
                // The builder is stored without a check.
                this.requestBuilder = requestBuilder;
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<int>> Create(global::Common.DTOs.Message.MessageDto message)
            {
                // The MessageDto is the only argument.
                var arguments = new object[] { message };
                // The lookup is by name "Create" with the MessageDto type, which comes from the
                // Common.DTOs namespace rather than Dispatch.Models.
                var func = requestBuilder.BuildRestResultFuncForMethod("Create", new global::System.Type[] { typeof(global::Common.DTOs.Message.MessageDto) });
                // The int payload is cast directly from the returned object.
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<int>>)func(Client, arguments);
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<int>> global::Dispatch.DataAccess.IMessageData.Create(global::Common.DTOs.Message.MessageDto message)
            {
                // Explicit twin of Create for IMessageData callers.
                var arguments = new object[] { message };
                // The lookup is identical to the public Create's.
                var func = requestBuilder.BuildRestResultFuncForMethod("Create", new global::System.Type[] { typeof(global::Common.DTOs.Message.MessageDto) });
                // The int payload matches.
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<int>>)func(Client, arguments);
            }
        }

        /// <inheritdoc />
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::DispatchRefitInternalGenerated.Preserve]
        [global::System.Reflection.Obfuscation(Exclude=true)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        class DispatchDataAccessIMisssingAddressData : global::Dispatch.DataAccess.IMisssingAddressData
        {
            /// <summary>
            /// This is the builder used by all four missing-address operations and their explicit
            /// twins.
            /// </summary>
            private readonly global::Refit.IRequestBuilder requestBuilder;

            /// <summary>
            /// This is the HttpClient shared by those request functions.
            /// </summary>
            public global::System.Net.Http.HttpClient Client { get; }

            /// <inheritdoc />
            public DispatchDataAccessIMisssingAddressData(global::System.Net.Http.HttpClient client, global::Refit.IRequestBuilder requestBuilder)
            {
                // The client is stored unchecked.
                Client = client;
                // The builder is stored unchecked.
                this.requestBuilder = requestBuilder;
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>> Create(global::Common.DTOs.MissingAddress.MissingAddressDto missingAddress)
            {
                // The MissingAddressDto is the single argument.
                var arguments = new object[] { missingAddress };
                // Create and Update share this type list, so the name string separates them.
                var func = requestBuilder.BuildRestResultFuncForMethod("Create", new global::System.Type[] { typeof(global::Common.DTOs.MissingAddress.MissingAddressDto) });
                // Create returns a bool payload here, not an int as in the location and message
                // classes.
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>>)func(Client, arguments);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>> Delete(int id)
            {
                // Delete(8) packs { 8 }.
                var arguments = new object[] { id };
                // The lookup is by name "Delete" with one int.
                var func = requestBuilder.BuildRestResultFuncForMethod("Delete", new global::System.Type[] { typeof(int) });
                // The bool payload is cast as declared.
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>>)func(Client, arguments);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.MissingAddress.MissingAddressDto>>> GetAll()
            {
                // An empty array is passed because GetAll takes nothing.
                var arguments = new object[] {  };
                // The empty type list selects the parameterless GetAll.
                var func = requestBuilder.BuildRestResultFuncForMethod("GetAll", new global::System.Type[] {  });
                // The payload is a List of MissingAddressDto.
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.MissingAddress.MissingAddressDto>>>)func(Client, arguments);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>> Update(global::Common.DTOs.MissingAddress.MissingAddressDto missingAddress)
            {
                // The DTO is the single argument to Update.
                var arguments = new object[] { missingAddress };
                // This is the same type list as Create; the name decides.
                var func = requestBuilder.BuildRestResultFuncForMethod("Update", new global::System.Type[] { typeof(global::Common.DTOs.MissingAddress.MissingAddressDto) });
                // Update yields a bool.
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>>)func(Client, arguments);
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>> global::Dispatch.DataAccess.IMisssingAddressData.Create(global::Common.DTOs.MissingAddress.MissingAddressDto missingAddress)
            {
                // Explicit twin of Create for IMisssingAddressData callers.
                var arguments = new object[] { missingAddress };
                // The lookup is identical to the public Create's.
                var func = requestBuilder.BuildRestResultFuncForMethod("Create", new global::System.Type[] { typeof(global::Common.DTOs.MissingAddress.MissingAddressDto) });
                // The bool payload matches.
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>>)func(Client, arguments);
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>> global::Dispatch.DataAccess.IMisssingAddressData.Delete(int id)
            {
                // Explicit twin of Delete.
                var arguments = new object[] { id };
                // One int in the type list, as in the public Delete.
                var func = requestBuilder.BuildRestResultFuncForMethod("Delete", new global::System.Type[] { typeof(int) });
                // The bool payload matches.
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>>)func(Client, arguments);
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.MissingAddress.MissingAddressDto>>> global::Dispatch.DataAccess.IMisssingAddressData.GetAll()
            {
                // Explicit twin of GetAll.
                var arguments = new object[] {  };
                // The empty type list, as in the public GetAll.
                var func = requestBuilder.BuildRestResultFuncForMethod("GetAll", new global::System.Type[] {  });
                // The List payload matches.
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.MissingAddress.MissingAddressDto>>>)func(Client, arguments);
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>> global::Dispatch.DataAccess.IMisssingAddressData.Update(global::Common.DTOs.MissingAddress.MissingAddressDto missingAddress)
            {
                // Explicit twin of Update.
                var arguments = new object[] { missingAddress };
                // The same type list as the public Update.
                var func = requestBuilder.BuildRestResultFuncForMethod("Update", new global::System.Type[] { typeof(global::Common.DTOs.MissingAddress.MissingAddressDto) });
                // The bool payload matches.
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>>)func(Client, arguments);
            }
        }

        /// <inheritdoc />
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::DispatchRefitInternalGenerated.Preserve]
        [global::System.Reflection.Obfuscation(Exclude=true)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        partial class DispatchDataAccessIOnHoldData : global::Dispatch.DataAccess.IOnHoldData
        {
            /// <summary>
            /// This is the builder consulted by each on-hold method for its request function.
            /// </summary>
            private readonly global::Refit.IRequestBuilder requestBuilder;

            /// <summary>
            /// This is the HttpClient that the on-hold request functions run on.
            /// </summary>
            public global::System.Net.Http.HttpClient Client { get; }

            /// <inheritdoc />
            public DispatchDataAccessIOnHoldData(global::System.Net.Http.HttpClient client, global::Refit.IRequestBuilder requestBuilder)
            {
                // The client is stored without validation.
                Client = client;
                // The builder is stored without validation.
                this.requestBuilder = requestBuilder;
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Common.DTOs.OnHold.OnHoldDto>> Combine(global::System.Collections.Generic.List<global::Common.DTOs.OnHold.OnHoldDto> onHolds)
            {
                // The whole list is packed as one argument, so Combine(list) yields { list }
                // rather than one slot per item.
                var arguments = new object[] { onHolds };
                // The type entry must be exactly List of OnHoldDto, matching the declaration. An
                // interface or array type would describe a different signature.
                var func = requestBuilder.BuildRestResultFuncForMethod("Combine", new global::System.Type[] { typeof(global::System.Collections.Generic.List<global::Common.DTOs.OnHold.OnHoldDto>) });
                // Combine sends many OnHoldDto values and gets back a single OnHoldDto.
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Common.DTOs.OnHold.OnHoldDto>>)func(Client, arguments);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>> Create(global::Common.DTOs.OnHold.OnHoldDto onHold)
            {
                // The OnHoldDto is the single argument.
                var arguments = new object[] { onHold };
                // Create, Update and GetOverlaps all take one OnHoldDto, so the name string alone
                // separates their lookups.
                var func = requestBuilder.BuildRestResultFuncForMethod("Create", new global::System.Type[] { typeof(global::Common.DTOs.OnHold.OnHoldDto) });
                // Create yields a bool payload.
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>>)func(Client, arguments);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>> Delete(int id, int userId)
            {
                // Order follows the declaration, so Delete(10, 2) packs { 10, 2 } with id first
                // and userId second.
                var arguments = new object[] { id, userId };
                // The two int types cannot catch swapped id and userId values. Only the argument
                // order guards that.
                var func = requestBuilder.BuildRestResultFuncForMethod("Delete", new global::System.Type[] { typeof(int), typeof(int) });
                // The bool payload is cast as declared.
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>>)func(Client, arguments);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Common.DTOs.OnHold.OnHoldDto>> Get(int id)
            {
                // Get(6) packs { 6 }.
                var arguments = new object[] { id };
                // The lookup is by name "Get" with one int, separate from GetByAccount's single
                // int only by name.
                var func = requestBuilder.BuildRestResultFuncForMethod("Get", new global::System.Type[] { typeof(int) });
                // A single OnHoldDto comes back.
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Common.DTOs.OnHold.OnHoldDto>>)func(Client, arguments);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.OnHold.OnHoldDto>>> GetByAccount(int accountId)
            {
                // accountId is boxed as the only element.
                var arguments = new object[] { accountId };
                // One int type; the name "GetByAccount" picks the member.
                var func = requestBuilder.BuildRestResultFuncForMethod("GetByAccount", new global::System.Type[] { typeof(int) });
                // A List of OnHoldDto comes back for the account.
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.OnHold.OnHoldDto>>>)func(Client, arguments);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.OnHold.OnHoldDto>>> GetOverlaps(global::Common.DTOs.OnHold.OnHoldDto onHold)
            {
                // One OnHoldDto is sent, and the result below is a list.
                var arguments = new object[] { onHold };
                // The lookup is by name "GetOverlaps" with the OnHoldDto type.
                var func = requestBuilder.BuildRestResultFuncForMethod("GetOverlaps", new global::System.Type[] { typeof(global::Common.DTOs.OnHold.OnHoldDto) });
                // The payload is a List of OnHoldDto.
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.OnHold.OnHoldDto>>>)func(Client, arguments);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>> Update(global::Common.DTOs.OnHold.OnHoldDto onHold)
            {
                // The OnHoldDto is the single argument to Update.
                var arguments = new object[] { onHold };
                // This is the same type list as Create; the name decides.
                var func = requestBuilder.BuildRestResultFuncForMethod("Update", new global::System.Type[] { typeof(global::Common.DTOs.OnHold.OnHoldDto) });
                // Update yields a bool.
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>>)func(Client, arguments);
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Common.DTOs.OnHold.OnHoldDto>> global::Dispatch.DataAccess.IOnHoldData.Combine(global::System.Collections.Generic.List<global::Common.DTOs.OnHold.OnHoldDto> onHolds)
            {
                // Explicit twin of Combine. The list again travels as one element.
                var arguments = new object[] { onHolds };
                // The exact List type must match the public Combine.
                var func = requestBuilder.BuildRestResultFuncForMethod("Combine", new global::System.Type[] { typeof(global::System.Collections.Generic.List<global::Common.DTOs.OnHold.OnHoldDto>) });
                // The single OnHoldDto payload matches.
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Common.DTOs.OnHold.OnHoldDto>>)func(Client, arguments);
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>> global::Dispatch.DataAccess.IOnHoldData.Create(global::Common.DTOs.OnHold.OnHoldDto onHold)
            {
                // Explicit twin of Create.
                var arguments = new object[] { onHold };
                // The lookup is identical to the public Create's.
                var func = requestBuilder.BuildRestResultFuncForMethod("Create", new global::System.Type[] { typeof(global::Common.DTOs.OnHold.OnHoldDto) });
                // The bool payload matches.
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>>)func(Client, arguments);
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>> global::Dispatch.DataAccess.IOnHoldData.Delete(int id, int userId)
            {
                // Explicit twin of Delete, with the same id then userId order.
                var arguments = new object[] { id, userId };
                // Two ints, as in the public Delete.
                var func = requestBuilder.BuildRestResultFuncForMethod("Delete", new global::System.Type[] { typeof(int), typeof(int) });
                // The bool payload matches.
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>>)func(Client, arguments);
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Common.DTOs.OnHold.OnHoldDto>> global::Dispatch.DataAccess.IOnHoldData.Get(int id)
            {
                // Explicit twin of Get.
                var arguments = new object[] { id };
                // One int, by name "Get".
                var func = requestBuilder.BuildRestResultFuncForMethod("Get", new global::System.Type[] { typeof(int) });
                // The single OnHoldDto payload matches.
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Common.DTOs.OnHold.OnHoldDto>>)func(Client, arguments);
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.OnHold.OnHoldDto>>> global::Dispatch.DataAccess.IOnHoldData.GetByAccount(int accountId)
            {
                // Explicit twin of GetByAccount.
                var arguments = new object[] { accountId };
                // One int, by name "GetByAccount".
                var func = requestBuilder.BuildRestResultFuncForMethod("GetByAccount", new global::System.Type[] { typeof(int) });
                // The List of OnHoldDto payload matches the public version.
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.OnHold.OnHoldDto>>>)func(Client, arguments);
            }
        }
    }
}
