/*
 * Sends authorized-caller operations over HTTP through a request builder. The constructor stores
 * an HttpClient and an IRequestBuilder, and every operation follows one path. It packs the
 * parameters into an object array in declaration order and asks the builder for the function keyed
 * by method name plus parameter types. It invokes that function with Client and the array, then
 * casts the result to Task<ApiResponse<T>>. Each operation appears twice, once public on the class
 * and once as an explicit IAuthorizedCallerData member, with identical bodies, so both must change
 * together.
 */
using Common.DTOs.Account;
using Common.DTOs.AuthorizedCaller;
using Refit;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Net.Http;
using System.Reflection;
using System.Threading.Tasks;

namespace Refit.Implementation
{
    partial class GeneratedDispatch
    {
        /// <summary>
        /// ExcludeFromCodeCoverage, DebuggerNonUserCode and EditorBrowsable(Never) only affect
        /// tooling: coverage reports, debugger stepping and editor completion lists.
        /// </summary>
        [ExcludeFromCodeCoverage]
        [DebuggerNonUserCode]
        [global::DispatchRefitInternalGenerated.Preserve]
        [Obfuscation(Exclude = true)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        class DispatchDataAccessIAuthorizedCallerData : global::Dispatch.DataAccess.IAuthorizedCallerData
        {
            /// <summary>
            /// The class never alters this client; it only hands it to each function the builder
            /// returns, so all requests share its configuration.
            /// </summary>
            public HttpClient Client { get; }
            /// <summary>
            /// Turns a method name and parameter types into a function of (HttpClient, object[])
            /// that performs the request. It is readonly, so every call goes through the same
            /// builder.
            /// </summary>
            readonly IRequestBuilder requestBuilder;

            /// <summary>
            /// Neither argument is checked for null. A null requestBuilder surfaces as a
            /// NullReferenceException on the first method call, not here.
            /// </summary>
            public DispatchDataAccessIAuthorizedCallerData(HttpClient client, IRequestBuilder requestBuilder)
            {
                Client = client;
                this.requestBuilder = requestBuilder;
            }

            /// <summary>
            /// The public form serves callers holding the concrete class, and the explicit form
            /// below serves callers using the interface. Both pass the same name and Type array, so
            /// they resolve to the same request.
            /// </summary>
            public Task<ApiResponse<int>> AddToAllAccountsForPropMgmt(AuthorizedCallerPropMgmtDto authorizedCaller)
            {
                object[] arguments = new object[] { authorizedCaller };
                // A call with dto sends arguments {dto} with types {AuthorizedCallerPropMgmtDto}.
                // The function's object result is cast back to Task<ApiResponse<int>>.
                return (Task<ApiResponse<int>>)requestBuilder.BuildRestResultFuncForMethod("AddToAllAccountsForPropMgmt", new Type[] { typeof(AuthorizedCallerPropMgmtDto) })(Client, arguments);
            }

            Task<ApiResponse<int>> global::Dispatch.DataAccess.IAuthorizedCallerData.AddToAllAccountsForPropMgmt(AuthorizedCallerPropMgmtDto authorizedCaller)
            {
                var arguments = new object[] { authorizedCaller };
                return (Task<ApiResponse<int>>)requestBuilder.BuildRestResultFuncForMethod("AddToAllAccountsForPropMgmt", new Type[] { typeof(AuthorizedCallerPropMgmtDto) })(Client, arguments);
            }

            public Task<ApiResponse<int>> Create(global::Common.DTOs.Account.AuthorizedCallerDTO authorizedCaller)
            {
                var arguments = new object[] { authorizedCaller };
                // The Type array names the same AuthorizedCallerDTO type the parameter uses, so
                // the lookup matches the one-parameter Create.
                return (Task<ApiResponse<int>>)requestBuilder.BuildRestResultFuncForMethod("Create", new Type[] { typeof(global::Common.DTOs.Account.AuthorizedCallerDTO) })(Client, arguments);
            }

            Task<ApiResponse<int>> global::Dispatch.DataAccess.IAuthorizedCallerData.Create(global::Common.DTOs.Account.AuthorizedCallerDTO authorizedCaller)
            {
                var arguments = new object[] { authorizedCaller };
                return (Task<ApiResponse<int>>)requestBuilder.BuildRestResultFuncForMethod("Create", new Type[] { typeof(global::Common.DTOs.Account.AuthorizedCallerDTO) })(Client, arguments);
            }

            public Task<ApiResponse<bool>> Delete(int id, int userId)
            {
                var arguments = new object[] { id, userId };
                // Values go in parameter order: Delete(5, 12) builds {5, 12} with types {int,
                // int}. Swapping them in the array would send 12 as id and 5 as userId, and both
                // ints are boxed to object.
                return (Task<ApiResponse<bool>>)requestBuilder.BuildRestResultFuncForMethod("Delete", new Type[] { typeof(int), typeof(int) })(Client, arguments);
            }

            Task<ApiResponse<bool>> global::Dispatch.DataAccess.IAuthorizedCallerData.Delete(int id, int userId)
            {
                var arguments = new object[] { id, userId };
                return (Task<ApiResponse<bool>>)requestBuilder.BuildRestResultFuncForMethod("Delete", new Type[] { typeof(int), typeof(int) })(Client, arguments);
            }

            public Task<ApiResponse<bool>> DeleteAllByAccount(int accountId, int userId)
            {
                var arguments = new object[] { accountId, userId };
                // The Type array equals Delete's, so the name string alone tells the two requests
                // apart.
                return (Task<ApiResponse<bool>>)requestBuilder.BuildRestResultFuncForMethod("DeleteAllByAccount", new Type[] { typeof(int), typeof(int) })(Client, arguments);
            }

            Task<ApiResponse<bool>> global::Dispatch.DataAccess.IAuthorizedCallerData.DeleteAllByAccount(int accountId, int userId)
            {
                var arguments = new object[] { accountId, userId };
                return (Task<ApiResponse<bool>>)requestBuilder.BuildRestResultFuncForMethod("DeleteAllByAccount", new Type[] { typeof(int), typeof(int) })(Client, arguments);
            }

            public Task<ApiResponse<global::Common.DTOs.Account.AuthorizedCallerDTO>> Get(int id)
            {
                var arguments = new object[] { id };
                // Get is overloaded, and the Type array {int} here versus {string} below is what
                // selects which Get request the builder produces. It must match the parameter type
                // exactly.
                return (Task<ApiResponse<global::Common.DTOs.Account.AuthorizedCallerDTO>>)requestBuilder.BuildRestResultFuncForMethod("Get", new Type[] { typeof(int) })(Client, arguments);
            }

            Task<ApiResponse<global::Common.DTOs.Account.AuthorizedCallerDTO>> global::Dispatch.DataAccess.IAuthorizedCallerData.Get(int id)
            {
                var arguments = new object[] { id };
                return (Task<ApiResponse<global::Common.DTOs.Account.AuthorizedCallerDTO>>)requestBuilder.BuildRestResultFuncForMethod("Get", new Type[] { typeof(int) })(Client, arguments);
            }

            public Task<ApiResponse<List<global::Dispatch.Models.AuthorizedCallerSearchModel>>> Get(string searchTerm)
            {
                var arguments = new object[] { searchTerm };
                // A null searchTerm is placed in the array as is; this method adds no check before
                // the builder's function runs.
                return (Task<ApiResponse<List<global::Dispatch.Models.AuthorizedCallerSearchModel>>>)requestBuilder.BuildRestResultFuncForMethod("Get", new Type[] { typeof(string) })(Client, arguments);
            }

            Task<ApiResponse<List<global::Dispatch.Models.AuthorizedCallerSearchModel>>> global::Dispatch.DataAccess.IAuthorizedCallerData.Get(string searchTerm)
            {
                var arguments = new object[] { searchTerm };
                return (Task<ApiResponse<List<global::Dispatch.Models.AuthorizedCallerSearchModel>>>)requestBuilder.BuildRestResultFuncForMethod("Get", new Type[] { typeof(string) })(Client, arguments);
            }

            public Task<ApiResponse<List<global::Common.DTOs.Account.AuthorizedCallerDTO>>> GetByAccount(int accountId)
            {
                var arguments = new object[] { accountId };
                // The element type in the cast must be exactly List<AuthorizedCallerDTO>, or the
                // cast of the function's result throws.
                return (Task<ApiResponse<List<global::Common.DTOs.Account.AuthorizedCallerDTO>>>)requestBuilder.BuildRestResultFuncForMethod("GetByAccount", new Type[] { typeof(int) })(Client, arguments);
            }

            Task<ApiResponse<List<global::Common.DTOs.Account.AuthorizedCallerDTO>>> global::Dispatch.DataAccess.IAuthorizedCallerData.GetByAccount(int accountId)
            {
                var arguments = new object[] { accountId };
                return (Task<ApiResponse<List<global::Common.DTOs.Account.AuthorizedCallerDTO>>>)requestBuilder.BuildRestResultFuncForMethod("GetByAccount", new Type[] { typeof(int) })(Client, arguments);
            }

            public Task<ApiResponse<bool>> Update(global::Common.DTOs.Account.AuthorizedCallerDTO authorizedCaller)
            {
                var arguments = new object[] { authorizedCaller };
                // Update yields ApiResponse<bool> where Create yields ApiResponse<int>, and each
                // cast names the exact type its interface member declares.
                return (Task<ApiResponse<bool>>)requestBuilder.BuildRestResultFuncForMethod("Update", new Type[] { typeof(global::Common.DTOs.Account.AuthorizedCallerDTO) })(Client, arguments);
            }

            Task<ApiResponse<bool>> global::Dispatch.DataAccess.IAuthorizedCallerData.Update(global::Common.DTOs.Account.AuthorizedCallerDTO authorizedCaller)
            {
                var arguments = new object[] { authorizedCaller };
                // Kept identical to the public Update above. Changing the name or types in only
                // one form would make the two routes send different requests.
                return (Task<ApiResponse<bool>>)requestBuilder.BuildRestResultFuncForMethod("Update", new Type[] { typeof(global::Common.DTOs.Account.AuthorizedCallerDTO) })(Client, arguments);
            }
        }
    }
}
