/*
 * Forwards the on-property driver lookup to a remote API through Refit. The constructor keeps the
 * HttpClient and the request builder. Each call puts its id in an object array and asks the
 * builder for a function matched by method name and parameter types. It then runs that function
 * with the client and casts the untyped result to the interface's task type. Warnings stay off
 * from here to the closing restore.
 */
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
        class DispatchDataAccessIOnPropertyDriverData : global::Dispatch.DataAccess.IOnPropertyDriverData
        {
            private readonly global::Refit.IRequestBuilder requestBuilder;

            /// <summary>
            /// Both dependencies are kept for the object's whole life and are shared by every call.
            /// Neither is checked for null here.
            /// </summary>
            public DispatchDataAccessIOnPropertyDriverData(
                global::System.Net.Http.HttpClient client,
                global::Refit.IRequestBuilder requestBuilder)
            {
                Client = client;
                this.requestBuilder = requestBuilder;
            }

            /// <inheritdoc />
            public global::System.Net.Http.HttpClient Client { get; }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.On_Property.OnPropertyDriverModel>>> GetByOnProperty(int onPropertyId)
            {
                var arguments = new object[] { onPropertyId };
                var func = requestBuilder.BuildRestResultFuncForMethod(
                    "GetByOnProperty",
                    new global::System.Type[] { typeof(int) }
                );

                // The function's result is untyped. This cast throws InvalidCastException if that
                // result is not a task of exactly this ApiResponse type.
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.On_Property.OnPropertyDriverModel>>>)func(Client, arguments);
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.On_Property.OnPropertyDriverModel>>> global::Dispatch.DataAccess.IOnPropertyDriverData.GetByOnProperty(int onPropertyId)
            {
                // Calls made through IOnPropertyDriverData land in this explicit member, because
                // C# maps an interface member to its explicit implementation. The public twin
                // above runs only when the caller holds the class type itself.
                var arguments = new object[] { onPropertyId };
                var func = requestBuilder.BuildRestResultFuncForMethod(
                    "GetByOnProperty",
                    new global::System.Type[] { typeof(int) }
                );

                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.On_Property.OnPropertyDriverModel>>>)func(Client, arguments);
            }
        }
    }
}
#pragma warning restore
