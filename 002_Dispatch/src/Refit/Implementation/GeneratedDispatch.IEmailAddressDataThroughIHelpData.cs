/*
 * Implements several Dispatch data-access interfaces (email addresses, email logs, extended stays,
 * forms and help entries) as HTTP clients built on Refit, with nullable annotations and all
 * compiler warnings turned off for the file. Each class holds an HttpClient and an
 * IRequestBuilder. Every method packs its parameters into an object array and asks the builder for
 * the request function that matches the interface method's name and parameter types. It then
 * invokes that function with the client and the arguments, and casts the returned object to the
 * declared task type. The classes keep no state beyond those two references, so their methods can
 * be called in any order and share the one client per instance.
 */
#nullable disable
#pragma warning disable
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading.Tasks;
using System.Reflection;
using Refit;
namespace Refit.Implementation {
    internal static partial class GeneratedDispatch
    {
        partial class DispatchDataAccessIEmailAddressData : global::Dispatch.DataAccess.IEmailAddressData
        {
            /// <inheritdoc />
            Task<ApiResponse<int>> global::Dispatch.DataAccess.IEmailAddressData.Create(global::Dispatch.Models.EmailAddressModel emailAddressModel)
            {
                // The model becomes element 0 of the arguments array, and positions in this array
                // must line up with the parameter positions of the interface method, because the
                // request function reads its inputs by index.
                var arguments = new object[] { emailAddressModel };
                // The lookup key is the name plus this one-element type list, so an overload of
                // Create with other parameter types is never picked. The returned function is
                // applied straight away to Client and the arguments. Its object result is cast to
                // the declared task type, and the cast throws InvalidCastException if the two ever
                // disagree.
                return (Task<ApiResponse<int>>)requestBuilder.BuildRestResultFuncForMethod("Create", new global::System.Type[] { typeof(global::Dispatch.Models.EmailAddressModel) })(Client, arguments);
            }

            /// <inheritdoc />
            Task<ApiResponse<bool>> global::Dispatch.DataAccess.IEmailAddressData.Delete(int id)
            {
                // The int id is boxed into the object array; for example, Delete(42) yields
                // arguments { 42 } paired with the type list { typeof(int) }.
                var arguments = new object[] { id };
                // The bool comes back wrapped in ApiResponse, which carries the HTTP status and
                // any error alongside the deserialized value, so callers must check both rather
                // than the bool alone.
                return (Task<ApiResponse<bool>>)requestBuilder.BuildRestResultFuncForMethod("Delete", new global::System.Type[] { typeof(int) })(Client, arguments);
            }

            /// <inheritdoc />
            Task<ApiResponse<global::Dispatch.Models.EmailAddressModel>> global::Dispatch.DataAccess.IEmailAddressData.Get(int id)
            {
                // A single id goes in, and the only element of arguments is that boxed int.
                var arguments = new object[] { id };
                // Get differs from Delete only in the name string and the result type. Both look
                // up one int parameter, so the name alone decides which interface method's Refit
                // attributes shape the request.
                return (Task<ApiResponse<global::Dispatch.Models.EmailAddressModel>>)requestBuilder.BuildRestResultFuncForMethod("Get", new global::System.Type[] { typeof(int) })(Client, arguments);
            }

            /// <inheritdoc />
            Task<ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.EmailAddressModel>>> global::Dispatch.DataAccess.IEmailAddressData.GetByAccount(int accountId)
            {
                // accountId is passed unchanged, and whatever values are valid is left to the
                // server side of the request.
                var arguments = new object[] { accountId };
                // The result is a list of models wrapped in ApiResponse; whether an account with
                // no addresses yields an empty list or an error is decided by the response, not by
                // this method.
                return (Task<ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.EmailAddressModel>>>)requestBuilder.BuildRestResultFuncForMethod("GetByAccount", new global::System.Type[] { typeof(int) })(Client, arguments);
            }

            /// <inheritdoc />
            Task<ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.Email_Address.EmailAddressWithAccountModel>>> global::Dispatch.DataAccess.IEmailAddressData.Search(string searchTerm)
            {
                // searchTerm may be null or empty, and it is placed in the array as is because
                // nothing here validates it.
                var arguments = new object[] { searchTerm };
                // The type list holds typeof(string) even when searchTerm is null, so the lookup
                // still resolves, since matching uses declared types and not runtime values.
                return (Task<ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.Email_Address.EmailAddressWithAccountModel>>>)requestBuilder.BuildRestResultFuncForMethod("Search", new global::System.Type[] { typeof(string) })(Client, arguments);
            }

            /// <inheritdoc />
            Task<ApiResponse<bool>> global::Dispatch.DataAccess.IEmailAddressData.Update(global::Dispatch.Models.EmailAddressModel emailAddressModel)
            {
                // The same model type as Create is used, so Create and Update are told apart only
                // by the name string passed to the builder.
                var arguments = new object[] { emailAddressModel };
                // Update reports a bool, while Create reports an int, and each cast must match its
                // own interface return type.
                return (Task<ApiResponse<bool>>)requestBuilder.BuildRestResultFuncForMethod("Update", new global::System.Type[] { typeof(global::Dispatch.Models.EmailAddressModel) })(Client, arguments);
            }
        }

        /// <summary>
        /// These attributes keep the class out of code-coverage reports, let the debugger step over
        /// its members, and hide it from editor completion lists, so consumers reach it only
        /// through the IEmailLogData interface.
        /// </summary>
        [ExcludeFromCodeCoverage]
        [DebuggerNonUserCode]
        [global::DispatchRefitInternalGenerated.Preserve]
        [System.Reflection.Obfuscation(Exclude=true)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        class DispatchDataAccessIEmailLogData : global::Dispatch.DataAccess.IEmailLogData
        {
            /// <summary>
            /// Turns each interface method into a callable request function. It is assigned once in
            /// the constructor and read by every method in the class.
            /// </summary>
            private readonly IRequestBuilder requestBuilder;
            /// <summary>
            /// Takes the two collaborators that every member needs. Nothing here checks for null,
            /// so a null argument is not rejected when the object is built.
            /// </summary>
            public DispatchDataAccessIEmailLogData(HttpClient client, IRequestBuilder requestBuilder)
            {
                // Client has only a getter, so this assignment is the only place it is set, and
                // every request from this instance goes through this same HttpClient.
                Client = client;
                // The this qualifier is needed because the parameter has the same name as the
                // field; without it the parameter would be assigned to itself and the field would
                // stay null.
                this.requestBuilder = requestBuilder;
            }

            /// <inheritdoc />
            public HttpClient Client { get; }
            /// <inheritdoc />
            public Task<ApiResponse<int>> Create(global::Common.DTOs.EmailLog.EmailLogDto log)
            {
                // This public Create is reached when the caller holds the concrete class type, and
                // the explicit IEmailLogData.Create below serves calls made through the interface.
                var arguments = new object[] { log };
                // The type list names EmailLogDto so the builder resolves exactly
                // IEmailLogData.Create(EmailLogDto); the id it returns is the int inside
                // ApiResponse.
                return (Task<ApiResponse<int>>)requestBuilder.BuildRestResultFuncForMethod("Create", new global::System.Type[] { typeof(global::Common.DTOs.EmailLog.EmailLogDto) })(Client, arguments);
            }

            /// <inheritdoc />
            public Task<ApiResponse<global::Common.DTOs.EmailLog.EmailLogDto>> Get(int id)
            {
                // The id is boxed as the sole argument.
                var arguments = new object[] { id };
                // If the response carries no usable content, the EmailLogDto inside ApiResponse
                // may be null, so callers should check it before use.
                return (Task<ApiResponse<global::Common.DTOs.EmailLog.EmailLogDto>>)requestBuilder.BuildRestResultFuncForMethod("Get", new global::System.Type[] { typeof(int) })(Client, arguments);
            }

            /// <inheritdoc />
            public Task<ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.EmailLog.EmailLogDto>>> SearchByDateRange(global::Common.DTOs.EmailLog.DateRangeSearchDto dateRangeSearch)
            {
                // The whole DateRangeSearchDto is one argument, and whether its fields travel as a
                // body or as query values is decided by the Refit attributes on the interface
                // method.
                var arguments = new object[] { dateRangeSearch };
                // A list of log DTOs comes back in one ApiResponse, and an empty date range is
                // passed through without any check here.
                return (Task<ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.EmailLog.EmailLogDto>>>)requestBuilder.BuildRestResultFuncForMethod("SearchByDateRange", new global::System.Type[] { typeof(global::Common.DTOs.EmailLog.DateRangeSearchDto) })(Client, arguments);
            }
            /// <inheritdoc />
            Task<ApiResponse<int>> global::Dispatch.DataAccess.IEmailLogData.Create(global::Common.DTOs.EmailLog.EmailLogDto log)
            {
                // Explicit implementation for calls made through an IEmailLogData reference. It
                // builds the same request as the public Create, so an edit to one must be mirrored
                // in the other to keep both kinds of caller consistent.
                var arguments = new object[] { log };
                // The name string and type list match the public twin exactly, so both resolve to
                // the same request function.
                return (Task<ApiResponse<int>>)requestBuilder.BuildRestResultFuncForMethod("Create", new global::System.Type[] { typeof(global::Common.DTOs.EmailLog.EmailLogDto) })(Client, arguments);
            }

            /// <inheritdoc />
            Task<ApiResponse<global::Common.DTOs.EmailLog.EmailLogDto>> global::Dispatch.DataAccess.IEmailLogData.Get(int id)
            {
                // This is the explicit twin of the public Get, and its argument packing is
                // identical.
                var arguments = new object[] { id };
                // The cast target must stay in step with the public Get's return type, since both
                // are the same interface member seen through two paths.
                return (Task<ApiResponse<global::Common.DTOs.EmailLog.EmailLogDto>>)requestBuilder.BuildRestResultFuncForMethod("Get", new global::System.Type[] { typeof(int) })(Client, arguments);
            }

            /// <inheritdoc />
            Task<ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.EmailLog.EmailLogDto>>> global::Dispatch.DataAccess.IEmailLogData.SearchByDateRange(global::Common.DTOs.EmailLog.DateRangeSearchDto dateRangeSearch)
            {
                // The date-range DTO is forwarded unchanged, as in the public SearchByDateRange.
                var arguments = new object[] { dateRangeSearch };
                // This is the interface-path twin of the public SearchByDateRange, and both call
                // the builder with the same key.
                return (Task<ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.EmailLog.EmailLogDto>>>)requestBuilder.BuildRestResultFuncForMethod("SearchByDateRange", new global::System.Type[] { typeof(global::Common.DTOs.EmailLog.DateRangeSearchDto) })(Client, arguments);
            }
        }

        /// <summary>
        /// Adapter for IExtendedStayData in which every member exists twice, once public and once
        /// as an explicit implementation, with identical bodies. Any change to a request must be
        /// made in both copies.
        /// </summary>
        [ExcludeFromCodeCoverage]
        [DebuggerNonUserCode]
        [global::DispatchRefitInternalGenerated.Preserve]
        [System.Reflection.Obfuscation(Exclude=true)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        class DispatchDataAccessIExtendedStayData : global::Dispatch.DataAccess.IExtendedStayData
        {
            /// <summary>
            /// It is shared by all twenty methods in this class and assigned only in the
            /// constructor.
            /// </summary>
            private readonly IRequestBuilder requestBuilder;
            /// <summary>
            /// Like the other adapters, the constructor only stores its arguments and starts no
            /// request.
            /// </summary>
            public DispatchDataAccessIExtendedStayData(HttpClient client, IRequestBuilder requestBuilder)
            {
                // The same client instance serves every extended-stay request made through this
                // object.
                Client = client;
                // The field is readonly, so after this line the builder cannot be swapped for the
                // lifetime of the instance.
                this.requestBuilder = requestBuilder;
            }

            /// <inheritdoc />
            public HttpClient Client { get; }
            /// <inheritdoc />
            public Task<ApiResponse<int>> Create(global::Common.DTOs.ExtendedStay.ExtendedStayDto extendedStay)
            {
                // The DTO is forwarded as the only argument, and the new record's id comes back as
                // the int result.
                var arguments = new object[] { extendedStay };
                // The key is "Create" plus ExtendedStayDto, so the lookup cannot collide with the
                // Create methods of the other adapters, which are built from their own interfaces.
                return (Task<ApiResponse<int>>)requestBuilder.BuildRestResultFuncForMethod("Create", new global::System.Type[] { typeof(global::Common.DTOs.ExtendedStay.ExtendedStayDto) })(Client, arguments);
            }

            /// <inheritdoc />
            public Task<ApiResponse<bool>> Delete(int id)
            {
                // Delete(7) produces arguments { 7 } and the type list { typeof(int) }.
                var arguments = new object[] { id };
                // The bool outcome sits inside ApiResponse, together with the status of the HTTP
                // call.
                return (Task<ApiResponse<bool>>)requestBuilder.BuildRestResultFuncForMethod("Delete", new global::System.Type[] { typeof(int) })(Client, arguments);
            }

            /// <inheritdoc />
            public Task<ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.ExtendedStay.PlateMakeModelDto>>> GePlatesByAccount(int accountId)
            {
                // accountId is the single boxed argument.
                var arguments = new object[] { accountId };
                // The lookup string must equal the interface member's name exactly, spelled
                // "GePlatesByAccount". Renaming only one side would break the match between this
                // call and the interface method.
                return (Task<ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.ExtendedStay.PlateMakeModelDto>>>)requestBuilder.BuildRestResultFuncForMethod("GePlatesByAccount", new global::System.Type[] { typeof(int) })(Client, arguments);
            }

            /// <inheritdoc />
            public Task<ApiResponse<global::Common.DTOs.ExtendedStay.ExtendedStayDto>> Get(int id)
            {
                // The id is boxed for the lookup-driven call.
                var arguments = new object[] { id };
                // It yields a single ExtendedStayDto, which may be null if the response carries no
                // content.
                return (Task<ApiResponse<global::Common.DTOs.ExtendedStay.ExtendedStayDto>>)requestBuilder.BuildRestResultFuncForMethod("Get", new global::System.Type[] { typeof(int) })(Client, arguments);
            }

            /// <inheritdoc />
            public Task<ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.ExtendedStay.ExtendedStayDto>>> GetByAccount(global::Common.DTOs.ExtendedStay.ExtendedStaysByAccountDto extendedStaysByAccount)
            {
                // Filtering input travels as one ExtendedStaysByAccountDto object rather than
                // separate parameters.
                var arguments = new object[] { extendedStaysByAccount };
                // GetByAccount and GetReadyByAccount take the same DTO type, so only the name
                // string selects which interface method, and therefore which request, is built.
                return (Task<ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.ExtendedStay.ExtendedStayDto>>>)requestBuilder.BuildRestResultFuncForMethod("GetByAccount", new global::System.Type[] { typeof(global::Common.DTOs.ExtendedStay.ExtendedStaysByAccountDto) })(Client, arguments);
            }

            /// <inheritdoc />
            public Task<ApiResponse<global::System.Collections.Generic.List<string>>> GetPassColors(int accountId)
            {
                // accountId is passed without a range check.
                var arguments = new object[] { accountId };
                // The result is a plain list of strings, each one a pass colour value as returned
                // by the response.
                return (Task<ApiResponse<global::System.Collections.Generic.List<string>>>)requestBuilder.BuildRestResultFuncForMethod("GetPassColors", new global::System.Type[] { typeof(int) })(Client, arguments);
            }

            /// <inheritdoc />
            public Task<ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.ExtendedStay.PassNumberColorDto>>> GetPassNumbersByAccount(int accountId)
            {
                // The account id is the only input.
                var arguments = new object[] { accountId };
                // Pairs of pass number and colour come back as PassNumberColorDto items in a list.
                return (Task<ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.ExtendedStay.PassNumberColorDto>>>)requestBuilder.BuildRestResultFuncForMethod("GetPassNumbersByAccount", new global::System.Type[] { typeof(int) })(Client, arguments);
            }

            /// <inheritdoc />
            public Task<ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.ExtendedStay.ExtendedStayDto>>> GetReadyByAccount(global::Common.DTOs.ExtendedStay.ExtendedStaysByAccountDto extendedStaysByAccount)
            {
                // The same DTO as GetByAccount is used, but the lookup key differs by name.
                var arguments = new object[] { extendedStaysByAccount };
                // The result type matches GetByAccount, so a mistyped name string here would still
                // compile and cast cleanly while silently calling the wrong endpoint.
                return (Task<ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.ExtendedStay.ExtendedStayDto>>>)requestBuilder.BuildRestResultFuncForMethod("GetReadyByAccount", new global::System.Type[] { typeof(global::Common.DTOs.ExtendedStay.ExtendedStaysByAccountDto) })(Client, arguments);
            }

            /// <inheritdoc />
            public Task<ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.ExtendedStay.ExtendedStayDto>>> SearchByPass(int accountId, string passNumber)
            {
                // The order of arguments matters. SearchByPass(12, "A-100") yields arguments { 12,
                // "A-100" } and types { int, string }, and swapping either list would no longer
                // line up with the interface signature.
                var arguments = new object[] { accountId, passNumber };
                // With two parameter types in the key, this lookup resolves only the overload that
                // takes an int followed by a string.
                return (Task<ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.ExtendedStay.ExtendedStayDto>>>)requestBuilder.BuildRestResultFuncForMethod("SearchByPass", new global::System.Type[] { typeof(int), typeof(string) })(Client, arguments);
            }

            /// <inheritdoc />
            public Task<ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.ExtendedStay.ExtendedStayDto>>> SearchByPlate(int accountId, string plate)
            {
                // This has the same two-argument shape as SearchByPass, with the plate text in
                // second position.
                var arguments = new object[] { accountId, plate };
                // SearchByPass and SearchByPlate share a signature, so once more only the name
                // string tells them apart.
                return (Task<ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.ExtendedStay.ExtendedStayDto>>>)requestBuilder.BuildRestResultFuncForMethod("SearchByPlate", new global::System.Type[] { typeof(int), typeof(string) })(Client, arguments);
            }

            /// <inheritdoc />
            public Task<ApiResponse<bool>> Update(global::Common.DTOs.ExtendedStay.ExtendedStayDto extendedStay)
            {
                // The full DTO is sent as the update payload.
                var arguments = new object[] { extendedStay };
                // Update returns a bool, unlike Create's int, and each cast must follow its own
                // interface declaration.
                return (Task<ApiResponse<bool>>)requestBuilder.BuildRestResultFuncForMethod("Update", new global::System.Type[] { typeof(global::Common.DTOs.ExtendedStay.ExtendedStayDto) })(Client, arguments);
            }
            /// <inheritdoc />
            Task<ApiResponse<int>> global::Dispatch.DataAccess.IExtendedStayData.Create(global::Common.DTOs.ExtendedStay.ExtendedStayDto extendedStay)
            {
                // This is the interface-path twin of the public Create, and its packing and key
                // are identical.
                var arguments = new object[] { extendedStay };
                // The cast and key match the public Create, so both paths produce the same
                // request.
                return (Task<ApiResponse<int>>)requestBuilder.BuildRestResultFuncForMethod("Create", new global::System.Type[] { typeof(global::Common.DTOs.ExtendedStay.ExtendedStayDto) })(Client, arguments);
            }

            /// <inheritdoc />
            Task<ApiResponse<bool>> global::Dispatch.DataAccess.IExtendedStayData.Delete(int id)
            {
                // Explicit Delete mirrors the public one exactly.
                var arguments = new object[] { id };
                // The same bool-in-ApiResponse contract applies here as for the public Delete.
                return (Task<ApiResponse<bool>>)requestBuilder.BuildRestResultFuncForMethod("Delete", new global::System.Type[] { typeof(int) })(Client, arguments);
            }

            /// <inheritdoc />
            Task<ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.ExtendedStay.PlateMakeModelDto>>> global::Dispatch.DataAccess.IExtendedStayData.GePlatesByAccount(int accountId)
            {
                // This is the explicit twin of the method named "GePlatesByAccount".
                var arguments = new object[] { accountId };
                // The name string repeats the interface spelling exactly, as in the public twin.
                return (Task<ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.ExtendedStay.PlateMakeModelDto>>>)requestBuilder.BuildRestResultFuncForMethod("GePlatesByAccount", new global::System.Type[] { typeof(int) })(Client, arguments);
            }

            /// <inheritdoc />
            Task<ApiResponse<global::Common.DTOs.ExtendedStay.ExtendedStayDto>> global::Dispatch.DataAccess.IExtendedStayData.Get(int id)
            {
                // The single boxed id is the only argument, as in the public Get.
                var arguments = new object[] { id };
                // The cast target must stay in step with the public Get's return type.
                return (Task<ApiResponse<global::Common.DTOs.ExtendedStay.ExtendedStayDto>>)requestBuilder.BuildRestResultFuncForMethod("Get", new global::System.Type[] { typeof(int) })(Client, arguments);
            }

            /// <inheritdoc />
            Task<ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.ExtendedStay.ExtendedStayDto>>> global::Dispatch.DataAccess.IExtendedStayData.GetByAccount(global::Common.DTOs.ExtendedStay.ExtendedStaysByAccountDto extendedStaysByAccount)
            {
                // The account filter DTO is forwarded unchanged.
                var arguments = new object[] { extendedStaysByAccount };
                // This resolves the same request as the public GetByAccount.
                return (Task<ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.ExtendedStay.ExtendedStayDto>>>)requestBuilder.BuildRestResultFuncForMethod("GetByAccount", new global::System.Type[] { typeof(global::Common.DTOs.ExtendedStay.ExtendedStaysByAccountDto) })(Client, arguments);
            }

            /// <inheritdoc />
            Task<ApiResponse<global::System.Collections.Generic.List<string>>> global::Dispatch.DataAccess.IExtendedStayData.GetPassColors(int accountId)
            {
                // The boxed accountId is the only argument.
                var arguments = new object[] { accountId };
                // This is the interface-path copy of GetPassColors and returns the same list of
                // strings.
                return (Task<ApiResponse<global::System.Collections.Generic.List<string>>>)requestBuilder.BuildRestResultFuncForMethod("GetPassColors", new global::System.Type[] { typeof(int) })(Client, arguments);
            }

            /// <inheritdoc />
            Task<ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.ExtendedStay.PassNumberColorDto>>> global::Dispatch.DataAccess.IExtendedStayData.GetPassNumbersByAccount(int accountId)
            {
                // accountId is forwarded as the sole argument.
                var arguments = new object[] { accountId };
                // Its key and cast match the public GetPassNumbersByAccount.
                return (Task<ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.ExtendedStay.PassNumberColorDto>>>)requestBuilder.BuildRestResultFuncForMethod("GetPassNumbersByAccount", new global::System.Type[] { typeof(int) })(Client, arguments);
            }

            /// <inheritdoc />
            Task<ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.ExtendedStay.ExtendedStayDto>>> global::Dispatch.DataAccess.IExtendedStayData.GetReadyByAccount(global::Common.DTOs.ExtendedStay.ExtendedStaysByAccountDto extendedStaysByAccount)
            {
                // The filter DTO is passed through unchanged.
                var arguments = new object[] { extendedStaysByAccount };
                // The name "GetReadyByAccount" is the only thing that distinguishes this call from
                // GetByAccount on the interface path as well.
                return (Task<ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.ExtendedStay.ExtendedStayDto>>>)requestBuilder.BuildRestResultFuncForMethod("GetReadyByAccount", new global::System.Type[] { typeof(global::Common.DTOs.ExtendedStay.ExtendedStaysByAccountDto) })(Client, arguments);
            }

            /// <inheritdoc />
            Task<ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.ExtendedStay.ExtendedStayDto>>> global::Dispatch.DataAccess.IExtendedStayData.SearchByPass(int accountId, string passNumber)
            {
                // As in the public twin, the account id comes first and the pass number second.
                var arguments = new object[] { accountId, passNumber };
                // The two-type key { int, string } must stay identical to the public SearchByPass.
                return (Task<ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.ExtendedStay.ExtendedStayDto>>>)requestBuilder.BuildRestResultFuncForMethod("SearchByPass", new global::System.Type[] { typeof(int), typeof(string) })(Client, arguments);
            }

            /// <inheritdoc />
            Task<ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.ExtendedStay.ExtendedStayDto>>> global::Dispatch.DataAccess.IExtendedStayData.SearchByPlate(int accountId, string plate)
            {
                // The account id comes first and the plate text second.
                var arguments = new object[] { accountId, plate };
                // This mirrors the public SearchByPlate in key, arguments and cast.
                return (Task<ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.ExtendedStay.ExtendedStayDto>>>)requestBuilder.BuildRestResultFuncForMethod("SearchByPlate", new global::System.Type[] { typeof(int), typeof(string) })(Client, arguments);
            }

            /// <inheritdoc />
            Task<ApiResponse<bool>> global::Dispatch.DataAccess.IExtendedStayData.Update(global::Common.DTOs.ExtendedStay.ExtendedStayDto extendedStay)
            {
                // The DTO is forwarded as the update payload.
                var arguments = new object[] { extendedStay };
                // This is the interface-path copy of Update and returns the same
                // bool-in-ApiResponse.
                return (Task<ApiResponse<bool>>)requestBuilder.BuildRestResultFuncForMethod("Update", new global::System.Type[] { typeof(global::Common.DTOs.ExtendedStay.ExtendedStayDto) })(Client, arguments);
            }
        }

        /// <summary>
        /// Adapter for IFormData that is built the same way as the other classes: an HttpClient and
        /// a builder are held, and each member is duplicated as a public method and an explicit
        /// interface implementation.
        /// </summary>
        [ExcludeFromCodeCoverage]
        [DebuggerNonUserCode]
        [global::DispatchRefitInternalGenerated.Preserve]
        [System.Reflection.Obfuscation(Exclude=true)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        class DispatchDataAccessIFormData : global::Dispatch.DataAccess.IFormData
        {
            /// <summary>
            /// Assigned once and read by all twelve members of this class.
            /// </summary>
            private readonly IRequestBuilder requestBuilder;
            /// <summary>
            /// Only stores its arguments, so no request runs until a method is called.
            /// </summary>
            public DispatchDataAccessIFormData(HttpClient client, IRequestBuilder requestBuilder)
            {
                // Every form request from this instance uses this client.
                Client = client;
                // Stores the builder that every method uses to obtain its request function.
                this.requestBuilder = requestBuilder;
            }

            /// <inheritdoc />
            public HttpClient Client { get; }
            /// <inheritdoc />
            public Task<ApiResponse<int>> Create(global::Common.DTOs.FormDto form)
            {
                // The FormDto is the sole argument, and the int result is the id produced by the
                // create call.
                var arguments = new object[] { form };
                // The key is "Create" plus FormDto, and the cast must match
                // Task<ApiResponse<int>>.
                return (Task<ApiResponse<int>>)requestBuilder.BuildRestResultFuncForMethod("Create", new global::System.Type[] { typeof(global::Common.DTOs.FormDto) })(Client, arguments);
            }

            /// <inheritdoc />
            public Task<ApiResponse<bool>> Delete(int id)
            {
                // Delete(5) gives arguments { 5 } and types { typeof(int) }.
                var arguments = new object[] { id };
                // The bool result sits inside ApiResponse alongside the HTTP status.
                return (Task<ApiResponse<bool>>)requestBuilder.BuildRestResultFuncForMethod("Delete", new global::System.Type[] { typeof(int) })(Client, arguments);
            }

            /// <inheritdoc />
            public Task<ApiResponse<global::Common.DTOs.FormDto>> Get(int id)
            {
                // The single boxed id is the only argument.
                var arguments = new object[] { id };
                // Returns the full FormDto, while the list methods below return the lighter
                // FormDescriptionDto.
                return (Task<ApiResponse<global::Common.DTOs.FormDto>>)requestBuilder.BuildRestResultFuncForMethod("Get", new global::System.Type[] { typeof(int) })(Client, arguments);
            }

            /// <inheritdoc />
            public Task<ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.Form.FormDescriptionDto>>> GetAll()
            {
                // GetAll takes no parameters, so the arguments array is empty.
                var arguments = new object[] { };
                // The empty type list is what selects the parameterless GetAll during lookup.
                return (Task<ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.Form.FormDescriptionDto>>>)requestBuilder.BuildRestResultFuncForMethod("GetAll", new global::System.Type[] { })(Client, arguments);
            }

            /// <inheritdoc />
            public Task<ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.Form.FormDescriptionDto>>> GetByLocation(global::System.Collections.Generic.List<int> locations)
            {
                // The whole list is one element of arguments and is not spread out. For example,
                // locations [3, 5] gives arguments { [3, 5] } and a single type, List<int>. An
                // empty or null list is passed as is.
                var arguments = new object[] { locations };
                // The key's one type is List<int>, so the lookup matches the interface method
                // declared with exactly that parameter type.
                return (Task<ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.Form.FormDescriptionDto>>>)requestBuilder.BuildRestResultFuncForMethod("GetByLocation", new global::System.Type[] { typeof(global::System.Collections.Generic.List<int>) })(Client, arguments);
            }

            /// <inheritdoc />
            public Task<ApiResponse<bool>> Update(global::Common.DTOs.FormDto form)
            {
                // The FormDto is sent as the update payload.
                var arguments = new object[] { form };
                // Update shares its parameter type with Create, so only the name string separates
                // the two.
                return (Task<ApiResponse<bool>>)requestBuilder.BuildRestResultFuncForMethod("Update", new global::System.Type[] { typeof(global::Common.DTOs.FormDto) })(Client, arguments);
            }
            /// <inheritdoc />
            Task<ApiResponse<int>> global::Dispatch.DataAccess.IFormData.Create(global::Common.DTOs.FormDto form)
            {
                // This is the explicit twin of Create, used by callers that hold an IFormData
                // reference.
                var arguments = new object[] { form };
                // The same key as the public Create, so both paths produce the same request.
                return (Task<ApiResponse<int>>)requestBuilder.BuildRestResultFuncForMethod("Create", new global::System.Type[] { typeof(global::Common.DTOs.FormDto) })(Client, arguments);
            }

            /// <inheritdoc />
            Task<ApiResponse<bool>> global::Dispatch.DataAccess.IFormData.Delete(int id)
            {
                // This mirrors the public Delete, with one boxed id.
                var arguments = new object[] { id };
                // The bool-in-ApiResponse contract is the same as for the public Delete.
                return (Task<ApiResponse<bool>>)requestBuilder.BuildRestResultFuncForMethod("Delete", new global::System.Type[] { typeof(int) })(Client, arguments);
            }

            /// <inheritdoc />
            Task<ApiResponse<global::Common.DTOs.FormDto>> global::Dispatch.DataAccess.IFormData.Get(int id)
            {
                // The single id is boxed, as in the public Get.
                var arguments = new object[] { id };
                // Returns the full FormDto, as the public Get does.
                return (Task<ApiResponse<global::Common.DTOs.FormDto>>)requestBuilder.BuildRestResultFuncForMethod("Get", new global::System.Type[] { typeof(int) })(Client, arguments);
            }

            /// <inheritdoc />
            Task<ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.Form.FormDescriptionDto>>> global::Dispatch.DataAccess.IFormData.GetAll()
            {
                // Empty arguments and an empty type list, as in the public GetAll.
                var arguments = new object[] { };
                // The empty type list selects the parameterless interface method on this path too.
                return (Task<ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.Form.FormDescriptionDto>>>)requestBuilder.BuildRestResultFuncForMethod("GetAll", new global::System.Type[] { })(Client, arguments);
            }

            /// <inheritdoc />
            Task<ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.Form.FormDescriptionDto>>> global::Dispatch.DataAccess.IFormData.GetByLocation(global::System.Collections.Generic.List<int> locations)
            {
                // The location list is passed whole as one argument.
                var arguments = new object[] { locations };
                // The key type List<int> must match the interface declaration on both paths.
                return (Task<ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.Form.FormDescriptionDto>>>)requestBuilder.BuildRestResultFuncForMethod("GetByLocation", new global::System.Type[] { typeof(global::System.Collections.Generic.List<int>) })(Client, arguments);
            }

            /// <inheritdoc />
            Task<ApiResponse<bool>> global::Dispatch.DataAccess.IFormData.Update(global::Common.DTOs.FormDto form)
            {
                // The update DTO is forwarded unchanged.
                var arguments = new object[] { form };
                // This is the interface-path copy of Update and resolves the same request.
                return (Task<ApiResponse<bool>>)requestBuilder.BuildRestResultFuncForMethod("Update", new global::System.Type[] { typeof(global::Common.DTOs.FormDto) })(Client, arguments);
            }
        }

        [ExcludeFromCodeCoverage]
        [DebuggerNonUserCode]
        [global::DispatchRefitInternalGenerated.Preserve]
        [System.Reflection.Obfuscation(Exclude=true)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        partial class DispatchDataAccessIHelpData : global::Dispatch.DataAccess.IHelpData
        {
            /// <summary>
            /// The builder here backs only the Create and Delete members of this class.
            /// </summary>
            private readonly IRequestBuilder requestBuilder;
            /// <summary>
            /// Follows the same constructor shape as the other adapters: it stores the client and
            /// the builder and performs no other work.
            /// </summary>
            public DispatchDataAccessIHelpData(HttpClient client, IRequestBuilder requestBuilder)
            {
                // The client that every help request from this instance uses.
                Client = client;
                // Stored so that Create and Delete can resolve their request functions.
                this.requestBuilder = requestBuilder;
            }

            /// <inheritdoc />
            public HttpClient Client { get; }
            /// <inheritdoc />
            public Task<ApiResponse<int>> Create(global::Dispatch.Models.Help.HelpModel help)
            {
                // The HelpModel is the single argument, and the int result is the id returned by
                // the create call.
                var arguments = new object[] { help };
                // The key is "Create" plus HelpModel, which keeps it distinct from the Create
                // methods built from the other interfaces.
                return (Task<ApiResponse<int>>)requestBuilder.BuildRestResultFuncForMethod("Create", new global::System.Type[] { typeof(global::Dispatch.Models.Help.HelpModel) })(Client, arguments);
            }

            /// <inheritdoc />
            public Task<ApiResponse<bool>> Delete(int id)
            {
                // Delete(3) gives arguments { 3 } and types { typeof(int) }.
                var arguments = new object[] { id };
                // The bool outcome and the HTTP status come back together inside ApiResponse.
                return (Task<ApiResponse<bool>>)requestBuilder.BuildRestResultFuncForMethod("Delete", new global::System.Type[] { typeof(int) })(Client, arguments);
            }
        }
    }
}
