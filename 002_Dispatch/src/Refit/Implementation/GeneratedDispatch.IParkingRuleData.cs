/*
 * Forwards every parking rule operation to a remote API through Refit. Each call follows one path.
 * Its arguments go into an object array in parameter order, and the request builder returns a
 * function chosen by method name plus parameter types. That function is run with the shared
 * HttpClient, and its untyped result is cast to the declared task. Every operation is written
 * twice, as a public method and as an explicit interface member, with identical bodies, so a
 * change to one must be copied to the other.
 */
#pragma warning disable
namespace Refit.Implementation
{
    /// <inheritdoc />
    static partial class GeneratedDispatch
    {
        /// <summary>
        /// EditorBrowsable(Never) hides the class from code completion. DebuggerNonUserCode lets
        /// the debugger step over it, and ExcludeFromCodeCoverage keeps it out of coverage figures.
        /// </summary>
        [global::DispatchRefitInternalGenerated.Preserve]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        [global::System.Reflection.Obfuscation(Exclude=true)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        class DispatchDataAccessIParkingRuleData : global::Dispatch.DataAccess.IParkingRuleData
        {
            /// <summary>
            /// The builder is asked for a fresh function on every call. Apart from this field and
            /// Client, the object holds no per-method state.
            /// </summary>
            private readonly global::Refit.IRequestBuilder requestBuilder;

            /// <summary>
            /// One HttpClient serves every call on this instance, so its default settings apply to
            /// all of them alike.
            /// </summary>
            public DispatchDataAccessIParkingRuleData(
                global::System.Net.Http.HttpClient client,
                global::Refit.IRequestBuilder requestBuilder)
            {
                Client = client;
                this.requestBuilder = requestBuilder;
            }

            /// <inheritdoc />
            public global::System.Net.Http.HttpClient Client { get; }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<int>> Create(global::Dispatch.Models.ParkingRuleModel parkingRule)
            {
                // The object array and the Type array must list parameters in the same order. The
                // function takes arguments by position, so a reordering here would send values to
                // the wrong parameters.
                var arguments = new object[] { parkingRule };
                // The name alone does not single out a method. The Type array picks the overload,
                // here the one taking a single ParkingRuleModel.
                var func = requestBuilder.BuildRestResultFuncForMethod(
                    "Create",
                    new global::System.Type[] { typeof(global::Dispatch.Models.ParkingRuleModel) }
                );

                // If the builder's function does not return exactly Task<ApiResponse<int>>, this
                // cast fails at run time with InvalidCastException rather than at compile time.
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<int>>)func(Client, arguments);
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<int>> global::Dispatch.DataAccess.IParkingRuleData.Create(global::Dispatch.Models.ParkingRuleModel parkingRule)
            {
                // Interface callers reach this explicit member, not the public Create above. Both
                // must stay in step.
                var arguments = new object[] { parkingRule };
                var func = requestBuilder.BuildRestResultFuncForMethod(
                    "Create",
                    new global::System.Type[] { typeof(global::Dispatch.Models.ParkingRuleModel) }
                );

                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<int>>)func(Client, arguments);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>> Delete(int id)
            {
                // The int id is boxed into the array. The Type array, not the boxed value, decides
                // which method is matched.
                var arguments = new object[] { id };
                var func = requestBuilder.BuildRestResultFuncForMethod(
                    "Delete",
                    new global::System.Type[] { typeof(int) }
                );

                // Here Delete yields ApiResponse<bool>, while the pass interface's Delete yields
                // ApiResponse<int>. Each cast must follow its own interface's return type.
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>>)func(Client, arguments);
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>> global::Dispatch.DataAccess.IParkingRuleData.Delete(int id)
            {
                var arguments = new object[] { id };
                var func = requestBuilder.BuildRestResultFuncForMethod(
                    "Delete",
                    new global::System.Type[] { typeof(int) }
                );

                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>>)func(Client, arguments);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Dispatch.Models.ParkingRuleModel>> Get(int id)
            {
                // Get sends one id and expects a single ParkingRuleModel wrapped in the response.
                var arguments = new object[] { id };
                var func = requestBuilder.BuildRestResultFuncForMethod(
                    "Get",
                    new global::System.Type[] { typeof(int) }
                );

                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Dispatch.Models.ParkingRuleModel>>)func(Client, arguments);
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Dispatch.Models.ParkingRuleModel>> global::Dispatch.DataAccess.IParkingRuleData.Get(int id)
            {
                // This explicit copy handles calls made through IParkingRuleData.Get.
                var arguments = new object[] { id };
                var func = requestBuilder.BuildRestResultFuncForMethod(
                    "Get",
                    new global::System.Type[] { typeof(int) }
                );

                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Dispatch.Models.ParkingRuleModel>>)func(Client, arguments);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.ParkingRuleModel>>> GetByAccount(int accountId, bool includeInactive)
            {
                // Example: GetByAccount(42, true) gives arguments {42, true} and types {int,
                // bool}. That matches this two-parameter overload and not the one that also takes
                // a search term.
                var arguments = new object[] { accountId, includeInactive };
                var func = requestBuilder.BuildRestResultFuncForMethod(
                    "GetByAccount",
                    new global::System.Type[] { typeof(int), typeof(bool) }
                );

                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.ParkingRuleModel>>>)func(Client, arguments);
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.ParkingRuleModel>>> global::Dispatch.DataAccess.IParkingRuleData.GetByAccount(int accountId, bool includeInactive)
            {
                // This explicit member must use the same two-type signature as the public
                // overload, or the wrong method is matched.
                var arguments = new object[] { accountId, includeInactive };
                var func = requestBuilder.BuildRestResultFuncForMethod(
                    "GetByAccount",
                    new global::System.Type[] { typeof(int), typeof(bool) }
                );

                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.ParkingRuleModel>>>)func(Client, arguments);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.ParkingRuleModel>>> GetByAccount(int accountId, string searchTerm, bool includeInactive)
            {
                // GetByAccount(42, "north", false) gives types {int, string, bool}, which selects
                // the three-parameter overload. A null searchTerm still sits at index 1, because
                // the lookup uses the declared types, never the runtime values.
                var arguments = new object[] { accountId, searchTerm, includeInactive };
                var func = requestBuilder.BuildRestResultFuncForMethod(
                    "GetByAccount",
                    new global::System.Type[] { typeof(int), typeof(string), typeof(bool) }
                );

                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.ParkingRuleModel>>>)func(Client, arguments);
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.ParkingRuleModel>>> global::Dispatch.DataAccess.IParkingRuleData.GetByAccount(int accountId, string searchTerm, bool includeInactive)
            {
                // The argument order here must match {int, string, bool} exactly, just as in the
                // public overload above.
                var arguments = new object[] { accountId, searchTerm, includeInactive };
                var func = requestBuilder.BuildRestResultFuncForMethod(
                    "GetByAccount",
                    new global::System.Type[] { typeof(int), typeof(string), typeof(bool) }
                );

                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.ParkingRuleModel>>>)func(Client, arguments);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>> SetAllTimes(global::Common.DTOs.ParkingRule.RulesSetTimesDto ruleTimes)
            {
                // The whole RulesSetTimesDto travels as one argument. How it is serialised is left
                // to the builder's function.
                var arguments = new object[] { ruleTimes };
                var func = requestBuilder.BuildRestResultFuncForMethod(
                    "SetAllTimes",
                    new global::System.Type[] { typeof(global::Common.DTOs.ParkingRule.RulesSetTimesDto) }
                );

                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>>)func(Client, arguments);
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>> global::Dispatch.DataAccess.IParkingRuleData.SetAllTimes(global::Common.DTOs.ParkingRule.RulesSetTimesDto ruleTimes)
            {
                // This explicit copy handles calls made through IParkingRuleData.SetAllTimes.
                var arguments = new object[] { ruleTimes };
                var func = requestBuilder.BuildRestResultFuncForMethod(
                    "SetAllTimes",
                    new global::System.Type[] { typeof(global::Common.DTOs.ParkingRule.RulesSetTimesDto) }
                );

                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>>)func(Client, arguments);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>> Update(global::Dispatch.Models.ParkingRuleModel parkingRule)
            {
                // Update sends the full ParkingRuleModel and expects a bool in the response.
                var arguments = new object[] { parkingRule };
                var func = requestBuilder.BuildRestResultFuncForMethod(
                    "Update",
                    new global::System.Type[] { typeof(global::Dispatch.Models.ParkingRuleModel) }
                );

                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>>)func(Client, arguments);
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>> global::Dispatch.DataAccess.IParkingRuleData.Update(global::Dispatch.Models.ParkingRuleModel parkingRule)
            {
                // Interface callers reach this explicit Update, so it must match the public one
                // above.
                var arguments = new object[] { parkingRule };
                var func = requestBuilder.BuildRestResultFuncForMethod(
                    "Update",
                    new global::System.Type[] { typeof(global::Dispatch.Models.ParkingRuleModel) }
                );

                // The cast target must stay Task<ApiResponse<bool>> while the interface declares
                // that return type.
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>>)func(Client, arguments);
            }
        }
    }
}
#pragma warning restore
