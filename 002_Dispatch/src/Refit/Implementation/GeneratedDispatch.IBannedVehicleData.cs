/*
 * Sends banned-vehicle operations for an account over HTTP. The constructor captures an HttpClient
 * and an IRequestBuilder. Each method boxes its parameters into an object array and has the
 * builder produce the request function for that method name and parameter types. It runs the
 * function on Client and casts the result to the declared Task<ApiResponse<T>>. Operations come in
 * pairs, a public method and an explicit IBannedVehicleData member with the same body, so edits
 * must be made to both.
 */
using Dispatch.Models.Account;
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
        /// These attributes hide the class from coverage reports, debugger stepping and editor
        /// completion lists.
        /// </summary>
        [ExcludeFromCodeCoverage]
        [DebuggerNonUserCode]
        [global::DispatchRefitInternalGenerated.Preserve]
        [Obfuscation(Exclude = true)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        class DispatchDataAccessIBannedVehicleData : global::Dispatch.DataAccess.IBannedVehicleData
        {
            /// <summary>
            /// Set once in the constructor and passed to every built function; the class itself
            /// never changes it.
            /// </summary>
            public HttpClient Client { get; }
            readonly IRequestBuilder requestBuilder;

            /// <summary>
            /// Stores both dependencies without validation, so a null builder only fails when a
            /// method is first called.
            /// </summary>
            public DispatchDataAccessIBannedVehicleData(HttpClient client, IRequestBuilder requestBuilder)
            {
                Client = client;
                this.requestBuilder = requestBuilder;
            }

            public Task<ApiResponse<int>> Create(BannedVehicleModel vehicle)
            {
                var arguments = new object[] { vehicle };
                // The vehicle model is the single argument, and its Type array names
                // BannedVehicleModel in full, matching the parameter.
                return (Task<ApiResponse<int>>)requestBuilder.BuildRestResultFuncForMethod("Create", new Type[] { typeof(global::Dispatch.Models.Account.BannedVehicleModel) })(Client, arguments);
            }

            Task<ApiResponse<int>> global::Dispatch.DataAccess.IBannedVehicleData.Create(BannedVehicleModel vehicle)
            {
                var arguments = new object[] { vehicle };
                return (Task<ApiResponse<int>>)requestBuilder.BuildRestResultFuncForMethod("Create", new Type[] { typeof(global::Dispatch.Models.Account.BannedVehicleModel) })(Client, arguments);
            }

            public Task<ApiResponse<bool>> Delete(int id)
            {
                var arguments = new object[] { id };
                // Delete(4) builds {4} with types {int}. The result is cast to
                // Task<ApiResponse<bool>>, so a different response type from the builder throws at
                // the cast.
                return (Task<ApiResponse<bool>>)requestBuilder.BuildRestResultFuncForMethod("Delete", new Type[] { typeof(int) })(Client, arguments);
            }

            Task<ApiResponse<bool>> global::Dispatch.DataAccess.IBannedVehicleData.Delete(int id)
            {
                var arguments = new object[] { id };
                return (Task<ApiResponse<bool>>)requestBuilder.BuildRestResultFuncForMethod("Delete", new Type[] { typeof(int) })(Client, arguments);
            }

            public Task<ApiResponse<BannedVehicleModel>> Get(int id)
            {
                var arguments = new object[] { id };
                // Shares Delete's {int} Type array, so the name "Get" is what picks this request,
                // and the cast expects a single model.
                return (Task<ApiResponse<BannedVehicleModel>>)requestBuilder.BuildRestResultFuncForMethod("Get", new Type[] { typeof(int) })(Client, arguments);
            }

            Task<ApiResponse<BannedVehicleModel>> global::Dispatch.DataAccess.IBannedVehicleData.Get(int id)
            {
                var arguments = new object[] { id };
                return (Task<ApiResponse<BannedVehicleModel>>)requestBuilder.BuildRestResultFuncForMethod("Get", new Type[] { typeof(int) })(Client, arguments);
            }

            public Task<ApiResponse<List<BannedVehicleModel>>> GetByAccount(int accountId)
            {
                var arguments = new object[] { accountId };
                // The same {int} signature again, distinguished by the name "GetByAccount". The
                // cast expects a list of models rather than one.
                return (Task<ApiResponse<List<BannedVehicleModel>>>)requestBuilder.BuildRestResultFuncForMethod("GetByAccount", new Type[] { typeof(int) })(Client, arguments);
            }

            Task<ApiResponse<List<BannedVehicleModel>>> global::Dispatch.DataAccess.IBannedVehicleData.GetByAccount(int accountId)
            {
                var arguments = new object[] { accountId };
                return (Task<ApiResponse<List<BannedVehicleModel>>>)requestBuilder.BuildRestResultFuncForMethod("GetByAccount", new Type[] { typeof(int) })(Client, arguments);
            }

            public Task<ApiResponse<bool>> IsBanned(int accountId, string plate)
            {
                object[] arguments = new object[] { accountId, plate };
                // IsBanned(7, p) builds {7, p} with types {int, string}, so the array order fixes
                // which value fills accountId and which fills plate. A null plate is stored
                // unchanged.
                return (Task<ApiResponse<bool>>)requestBuilder.BuildRestResultFuncForMethod("IsBanned", new Type[] { typeof(int), typeof(string) })(Client, arguments);
            }

            Task<ApiResponse<bool>> global::Dispatch.DataAccess.IBannedVehicleData.IsBanned(int accountId, string plate)
            {
                var arguments = new object[] { accountId, plate };
                // Must stay in step with the public IsBanned above; both feed the builder the same
                // name and types.
                return (Task<ApiResponse<bool>>)requestBuilder.BuildRestResultFuncForMethod("IsBanned", new Type[] { typeof(int), typeof(string) })(Client, arguments);
            }

            public Task<ApiResponse<bool>> Update(BannedVehicleModel vehicle)
            {
                object[] arguments = new object[] { vehicle };
                // typeof(BannedVehicleModel) resolves through the using directive to the same type
                // Create names in full, so both lookups agree.
                return (Task<ApiResponse<bool>>)requestBuilder.BuildRestResultFuncForMethod("Update", new Type[] { typeof(BannedVehicleModel) })(Client, arguments);
            }

            Task<ApiResponse<bool>> global::Dispatch.DataAccess.IBannedVehicleData.Update(BannedVehicleModel vehicle)
            {
                var arguments = new object[] { vehicle };
                // Callers holding an IBannedVehicleData reference reach this body, not the public
                // Update, which is why the two copies must match.
                return (Task<ApiResponse<bool>>)requestBuilder.BuildRestResultFuncForMethod("Update", new Type[] { typeof(BannedVehicleModel) })(Client, arguments);
            }
        }
    }
}
