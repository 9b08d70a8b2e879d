/*
 * Forwards every pass operation to a remote API through Refit. Each call puts its arguments in an
 * object array and gets a function from the request builder by method name and parameter types. It
 * runs that function with the stored HttpClient and casts the untyped result to the interface's
 * task type. Every operation exists as a public method and as an explicit interface member with
 * the same body. Calls through IPassData reach the explicit one.
 */
#pragma warning disable
namespace Refit.Implementation
{
    /// <inheritdoc />
    static partial class GeneratedDispatch
    {
        /// <summary>
        /// These attributes hide the class from code completion, make the debugger step over it and
        /// exclude it from coverage figures.
        /// </summary>
        [global::DispatchRefitInternalGenerated.Preserve]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        [global::System.Reflection.Obfuscation(Exclude=true)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        class DispatchDataAccessIPassData : global::Dispatch.DataAccess.IPassData
        {
            /// <summary>
            /// Set once in the constructor and used by every call. No request function is kept
            /// between calls.
            /// </summary>
            private readonly global::Refit.IRequestBuilder requestBuilder;

            public DispatchDataAccessIPassData(
                global::System.Net.Http.HttpClient client,
                global::Refit.IRequestBuilder requestBuilder)
            {
                // The HttpClient passed in here is the one every request from this instance goes
                // through.
                Client = client;
                this.requestBuilder = requestBuilder;
            }

            /// <inheritdoc />
            public global::System.Net.Http.HttpClient Client { get; }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<int>> Create(global::Common.DTOs.Passes.PassDto pass)
            {
                // The single PassDto fills slot 0, matching the one entry in the Type array below.
                var arguments = new object[] { pass };
                var func = requestBuilder.BuildRestResultFuncForMethod(
                    "Create",
                    new global::System.Type[] { typeof(global::Common.DTOs.Passes.PassDto) }
                );

                // If the builder's function returns anything other than Task<ApiResponse<int>>,
                // this cast throws InvalidCastException.
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<int>>)func(Client, arguments);
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<int>> global::Dispatch.DataAccess.IPassData.Create(global::Common.DTOs.Passes.PassDto pass)
            {
                // This explicit copy handles calls made through IPassData.Create and must match
                // the public method above.
                var arguments = new object[] { pass };
                var func = requestBuilder.BuildRestResultFuncForMethod(
                    "Create",
                    new global::System.Type[] { typeof(global::Common.DTOs.Passes.PassDto) }
                );

                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<int>>)func(Client, arguments);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<int>> Delete(int id)
            {
                // Delete takes one int id, boxed into the array.
                var arguments = new object[] { id };
                var func = requestBuilder.BuildRestResultFuncForMethod(
                    "Delete",
                    new global::System.Type[] { typeof(int) }
                );

                // Pass deletion yields ApiResponse<int>, unlike the bool returned by the parking
                // rule Delete. The cast has to follow this interface's declaration.
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<int>>)func(Client, arguments);
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<int>> global::Dispatch.DataAccess.IPassData.Delete(int id)
            {
                // This explicit member handles interface calls to Delete.
                var arguments = new object[] { id };
                var func = requestBuilder.BuildRestResultFuncForMethod(
                    "Delete",
                    new global::System.Type[] { typeof(int) }
                );

                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<int>>)func(Client, arguments);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Common.DTOs.Passes.PassDto>> Get(int id)
            {
                // Get(7) gives arguments {7} and types {int}, matching the one-int Get.
                var arguments = new object[] { id };
                var func = requestBuilder.BuildRestResultFuncForMethod(
                    "Get",
                    new global::System.Type[] { typeof(int) }
                );

                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Common.DTOs.Passes.PassDto>>)func(Client, arguments);
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Common.DTOs.Passes.PassDto>> global::Dispatch.DataAccess.IPassData.Get(int id)
            {
                // This explicit copy handles calls made through IPassData.Get.
                var arguments = new object[] { id };
                var func = requestBuilder.BuildRestResultFuncForMethod(
                    "Get",
                    new global::System.Type[] { typeof(int) }
                );

                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Common.DTOs.Passes.PassDto>>)func(Client, arguments);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.Passes.PassDto>>> GetAll()
            {
                // With no parameters, the argument array is empty. An empty Type array selects the
                // parameterless GetAll.
                var arguments = new object[] {  };
                // Array.Empty returns a shared empty Type array instead of allocating a new one on
                // each call.
                var func = requestBuilder.BuildRestResultFuncForMethod(
                    "GetAll",
                    global::System.Array.Empty<global::System.Type>()
                );

                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.Passes.PassDto>>>)func(Client, arguments);
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.Passes.PassDto>>> global::Dispatch.DataAccess.IPassData.GetAll()
            {
                // This explicit copy must also pass an empty Type array, or the parameterless
                // method would not be matched.
                var arguments = new object[] {  };
                var func = requestBuilder.BuildRestResultFuncForMethod(
                    "GetAll",
                    global::System.Array.Empty<global::System.Type>()
                );

                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.Passes.PassDto>>>)func(Client, arguments);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.Passes.PassDto>>> GetByAccount(int accountId)
            {
                // GetByAccount here has a single int parameter, unlike the parking rule
                // interface's overloads that also take flags and search terms.
                var arguments = new object[] { accountId };
                var func = requestBuilder.BuildRestResultFuncForMethod(
                    "GetByAccount",
                    new global::System.Type[] { typeof(int) }
                );

                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.Passes.PassDto>>>)func(Client, arguments);
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.Passes.PassDto>>> global::Dispatch.DataAccess.IPassData.GetByAccount(int accountId)
            {
                // This explicit copy handles calls made through IPassData.GetByAccount.
                var arguments = new object[] { accountId };
                var func = requestBuilder.BuildRestResultFuncForMethod(
                    "GetByAccount",
                    new global::System.Type[] { typeof(int) }
                );

                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.Passes.PassDto>>>)func(Client, arguments);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>> Update(global::Common.DTOs.Passes.PassDto pass)
            {
                // Update sends the full PassDto and expects a bool in the response.
                var arguments = new object[] { pass };
                var func = requestBuilder.BuildRestResultFuncForMethod(
                    "Update",
                    new global::System.Type[] { typeof(global::Common.DTOs.Passes.PassDto) }
                );

                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>>)func(Client, arguments);
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>> global::Dispatch.DataAccess.IPassData.Update(global::Common.DTOs.Passes.PassDto pass)
            {
                // Interface callers reach this explicit Update, so it must match the public one.
                var arguments = new object[] { pass };
                var func = requestBuilder.BuildRestResultFuncForMethod(
                    "Update",
                    new global::System.Type[] { typeof(global::Common.DTOs.Passes.PassDto) }
                );

                // The cast target must stay Task<ApiResponse<bool>> while IPassData declares that
                // return type.
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>>)func(Client, arguments);
            }
        }
    }
}
#pragma warning restore
