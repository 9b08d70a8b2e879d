#pragma warning disable
namespace Refit.Implementation
{
    /// <inheritdoc />
    static partial class GeneratedDispatch
    {
        [global::DispatchRefitInternalGenerated.Preserve]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        [global::System.Reflection.Obfuscation(Exclude=true)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        class DispatchDataAccessIAccountClearData : global::Dispatch.DataAccess.IAccountClearData
        {
            /// <summary>
            /// Turns an interface method name plus parameter types into a callable request
            /// function. Each method asks for it afresh rather than storing one.
            /// </summary>
            private readonly global::Refit.IRequestBuilder requestBuilder;

            public DispatchDataAccessIAccountClearData(
                global::System.Net.Http.HttpClient client,
                global::Refit.IRequestBuilder requestBuilder)
            {
                // Requests go through this client, so its base address and handlers apply to every
                // call.
                Client = client;
                this.requestBuilder = requestBuilder;
            }

            /// <inheritdoc />
            public global::System.Net.Http.HttpClient Client { get; }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<int>> Create(global::Dispatch.Models.AccountClear.AccountClearModel accountClear)
            {
                var arguments = new object[] { accountClear };
                // The name string and the type array must match the interface exactly. A renamed
                // interface method with an unchanged string here fails only at run time.
                var func = requestBuilder.BuildRestResultFuncForMethod(
                    "Create",
                    new global::System.Type[] { typeof(global::Dispatch.Models.AccountClear.AccountClearModel) }
                );

                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<int>>)func(Client, arguments);
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<int>> global::Dispatch.DataAccess.IAccountClearData.Create(global::Dispatch.Models.AccountClear.AccountClearModel accountClear)
            {
                // Calls made through an IAccountClearData reference land on this explicit member,
                // not on the public method above. Both bodies must stay in step.
                var arguments = new object[] { accountClear };
                var func = requestBuilder.BuildRestResultFuncForMethod(
                    "Create",
                    new global::System.Type[] { typeof(global::Dispatch.Models.AccountClear.AccountClearModel) }
                );

                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<int>>)func(Client, arguments);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.AccountClear.AccountClearListModel>>> Get(global::Dispatch.Models.AccountClear.AccountClearQueryModel accountClearQuery)
            {
                var arguments = new object[] { accountClearQuery };
                var func = requestBuilder.BuildRestResultFuncForMethod(
                    "Get",
                    new global::System.Type[] { typeof(global::Dispatch.Models.AccountClear.AccountClearQueryModel) }
                );

                // The object returned by func is cast to the list response type. A return type
                // changed on the interface but not here would throw InvalidCastException.
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.AccountClear.AccountClearListModel>>>)func(Client, arguments);
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.AccountClear.AccountClearListModel>>> global::Dispatch.DataAccess.IAccountClearData.Get(global::Dispatch.Models.AccountClear.AccountClearQueryModel accountClearQuery)
            {
                var arguments = new object[] { accountClearQuery };
                var func = requestBuilder.BuildRestResultFuncForMethod(
                    "Get",
                    new global::System.Type[] { typeof(global::Dispatch.Models.AccountClear.AccountClearQueryModel) }
                );

                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.AccountClear.AccountClearListModel>>>)func(Client, arguments);
            }
        }
    }
}
#pragma warning restore
