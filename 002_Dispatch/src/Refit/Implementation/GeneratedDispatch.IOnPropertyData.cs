#pragma warning disable
namespace Refit.Implementation
{
    /// <inheritdoc />
    static partial class GeneratedDispatch
    {
        /// <summary>
        /// The attributes hide the class from editor completion, mark it as non-user code for the
        /// debugger, and exclude it from code coverage. Because the class is nested without an
        /// access modifier, it is private, so outside code can reach instances only through the
        /// IOnPropertyData interface.
        /// </summary>
        [global::DispatchRefitInternalGenerated.Preserve]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        [global::System.Reflection.Obfuscation(Exclude=true)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        class DispatchDataAccessIOnPropertyData : global::Dispatch.DataAccess.IOnPropertyData
        {
            /// <summary>
            /// Resolves interface methods into request functions; every method below depends on it,
            /// and it is assigned once in the constructor and never replaced.
            /// </summary>
            private readonly global::Refit.IRequestBuilder requestBuilder;

            /// <summary>
            /// Neither argument is checked here, so a null builder fails only when the first method
            /// runs.
            /// </summary>
            public DispatchDataAccessIOnPropertyData(
                global::System.Net.Http.HttpClient client,
                global::Refit.IRequestBuilder requestBuilder)
            {
                // Exposed through the interface's get-only property, and passed as the HttpClient
                // to every request function this class invokes.
                Client = client;
                this.requestBuilder = requestBuilder;
            }

            /// <inheritdoc />
            public global::System.Net.Http.HttpClient Client { get; }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>> AssignDriver(int id, int driverId)
            {
                // The array order must match both the Type array below and the interface's
                // parameter order, because Refit maps arguments to parameters by position. For
                // AssignDriver(5, 12) the array is {5, 12}, with both ints boxed.
                var arguments = new object[] { id, driverId };
                // The lookup uses the name together with the parameter types, so an overload
                // sharing the name would need its own type list. This class keeps no copy of the
                // returned function, so the lookup runs again on every call.
                var func = requestBuilder.BuildRestResultFuncForMethod(
                    "AssignDriver",
                    new global::System.Type[] { typeof(int), typeof(int) }
                );

                // The function returns a plain object, and the cast restores the declared task
                // type. If the built function produced a different task type, the cast throws
                // InvalidCastException. Awaiting the task is left to the caller.
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>>)func(Client, arguments);
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>> global::Dispatch.DataAccess.IOnPropertyData.AssignDriver(int id, int driverId)
            {
                // Same body as the public AssignDriver. Callers holding an IOnPropertyData
                // reference reach this explicit version rather than the public one.
                var arguments = new object[] { id, driverId };
                var func = requestBuilder.BuildRestResultFuncForMethod(
                    "AssignDriver",
                    new global::System.Type[] { typeof(int), typeof(int) }
                );

                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>>)func(Client, arguments);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<int>> Create(global::Dispatch.Models.OnPropertyCreateUpdateModel onProperty)
            {
                // Create expects ApiResponse of int, unlike the bool results of Update, Delete and
                // the driver operations. A null model is placed in the array unchanged and is not
                // rejected here.
                var arguments = new object[] { onProperty };
                var func = requestBuilder.BuildRestResultFuncForMethod(
                    "Create",
                    new global::System.Type[] { typeof(global::Dispatch.Models.OnPropertyCreateUpdateModel) }
                );

                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<int>>)func(Client, arguments);
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<int>> global::Dispatch.DataAccess.IOnPropertyData.Create(global::Dispatch.Models.OnPropertyCreateUpdateModel onProperty)
            {
                // Mirrors the public Create, so a change to either body must be made in both.
                var arguments = new object[] { onProperty };
                var func = requestBuilder.BuildRestResultFuncForMethod(
                    "Create",
                    new global::System.Type[] { typeof(global::Dispatch.Models.OnPropertyCreateUpdateModel) }
                );

                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<int>>)func(Client, arguments);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>> Delete(int id, int userId)
            {
                // Both parameters are int, so swapping id and userId in this array would compile
                // and send each value as the other parameter without any error.
                var arguments = new object[] { id, userId };
                var func = requestBuilder.BuildRestResultFuncForMethod(
                    "Delete",
                    new global::System.Type[] { typeof(int), typeof(int) }
                );

                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>>)func(Client, arguments);
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>> global::Dispatch.DataAccess.IOnPropertyData.Delete(int id, int userId)
            {
                // Explicit twin of Delete; its argument order must stay {id, userId}, just as in
                // the public method.
                var arguments = new object[] { id, userId };
                var func = requestBuilder.BuildRestResultFuncForMethod(
                    "Delete",
                    new global::System.Type[] { typeof(int), typeof(int) }
                );

                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>>)func(Client, arguments);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Dispatch.Models.OnPropertyCreateUpdateModel>> Get(int id)
            {
                // Get returns the create/update model type rather than OnPropertyModel, so the
                // cast and the interface signature must name the same model.
                var arguments = new object[] { id };
                var func = requestBuilder.BuildRestResultFuncForMethod(
                    "Get",
                    new global::System.Type[] { typeof(int) }
                );

                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Dispatch.Models.OnPropertyCreateUpdateModel>>)func(Client, arguments);
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Dispatch.Models.OnPropertyCreateUpdateModel>> global::Dispatch.DataAccess.IOnPropertyData.Get(int id)
            {
                // Explicit twin of Get, with the same single boxed int argument.
                var arguments = new object[] { id };
                var func = requestBuilder.BuildRestResultFuncForMethod(
                    "Get",
                    new global::System.Type[] { typeof(int) }
                );

                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Dispatch.Models.OnPropertyCreateUpdateModel>>)func(Client, arguments);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.On_Property.OnPropertyModel>>> GetActive(global::System.Collections.Generic.List<int> locations)
            {
                // The list is stored as a single array element and is not expanded, so the array
                // has length 1 whatever the list size. How its values become request data is
                // decided by the request function, not here.
                var arguments = new object[] { locations };
                var func = requestBuilder.BuildRestResultFuncForMethod(
                    "GetActive",
                    new global::System.Type[] { typeof(global::System.Collections.Generic.List<int>) }
                );

                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.On_Property.OnPropertyModel>>>)func(Client, arguments);
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.On_Property.OnPropertyModel>>> global::Dispatch.DataAccess.IOnPropertyData.GetActive(global::System.Collections.Generic.List<int> locations)
            {
                // Explicit twin of GetActive; the Type entry must stay List of int to match the
                // interface parameter.
                var arguments = new object[] { locations };
                var func = requestBuilder.BuildRestResultFuncForMethod(
                    "GetActive",
                    new global::System.Type[] { typeof(global::System.Collections.Generic.List<int>) }
                );

                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.On_Property.OnPropertyModel>>>)func(Client, arguments);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.On_Property.OnPropertyModel>>> GetCompleted(global::System.Collections.Generic.List<int> locations, int count)
            {
                // For a list of three location ids and a count of 10, the array has length 2: the
                // list first, then the boxed 10.
                var arguments = new object[] { locations, count };
                var func = requestBuilder.BuildRestResultFuncForMethod(
                    "GetCompleted",
                    new global::System.Type[] { typeof(global::System.Collections.Generic.List<int>), typeof(int) }
                );

                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.On_Property.OnPropertyModel>>>)func(Client, arguments);
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.On_Property.OnPropertyModel>>> global::Dispatch.DataAccess.IOnPropertyData.GetCompleted(global::System.Collections.Generic.List<int> locations, int count)
            {
                // Explicit twin of GetCompleted, with the same two-element argument order.
                var arguments = new object[] { locations, count };
                var func = requestBuilder.BuildRestResultFuncForMethod(
                    "GetCompleted",
                    new global::System.Type[] { typeof(global::System.Collections.Generic.List<int>), typeof(int) }
                );

                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.On_Property.OnPropertyModel>>>)func(Client, arguments);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.On_Property.OnPropertyModel>>> SearchCompleted(global::System.Collections.Generic.List<int> locations, string searchTerm)
            {
                // The search term goes into the array as given. A null or empty string is not
                // trimmed, validated or replaced before the request function sees it.
                var arguments = new object[] { locations, searchTerm };
                var func = requestBuilder.BuildRestResultFuncForMethod(
                    "SearchCompleted",
                    new global::System.Type[] { typeof(global::System.Collections.Generic.List<int>), typeof(string) }
                );

                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.On_Property.OnPropertyModel>>>)func(Client, arguments);
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.On_Property.OnPropertyModel>>> global::Dispatch.DataAccess.IOnPropertyData.SearchCompleted(global::System.Collections.Generic.List<int> locations, string searchTerm)
            {
                // Explicit twin of SearchCompleted, keeping List of int then string in both
                // arrays.
                var arguments = new object[] { locations, searchTerm };
                var func = requestBuilder.BuildRestResultFuncForMethod(
                    "SearchCompleted",
                    new global::System.Type[] { typeof(global::System.Collections.Generic.List<int>), typeof(string) }
                );

                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.On_Property.OnPropertyModel>>>)func(Client, arguments);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>> UnassignDriver(int id, int driverId)
            {
                // UnassignDriver has the same shape as AssignDriver, two ints and a bool result,
                // so the name string is the only thing that separates the two lookups.
                var arguments = new object[] { id, driverId };
                var func = requestBuilder.BuildRestResultFuncForMethod(
                    "UnassignDriver",
                    new global::System.Type[] { typeof(int), typeof(int) }
                );

                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>>)func(Client, arguments);
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>> global::Dispatch.DataAccess.IOnPropertyData.UnassignDriver(int id, int driverId)
            {
                // Explicit twin of UnassignDriver; a wrong name string here would silently call
                // AssignDriver's request instead.
                var arguments = new object[] { id, driverId };
                var func = requestBuilder.BuildRestResultFuncForMethod(
                    "UnassignDriver",
                    new global::System.Type[] { typeof(int), typeof(int) }
                );

                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>>)func(Client, arguments);
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>> Update(global::Dispatch.Models.OnPropertyCreateUpdateModel onProperty)
            {
                // Update takes the same model type as Create, but it resolves the method named
                // Update and expects ApiResponse of bool. The name string, Type array and cast
                // must change together if the interface signature changes.
                var arguments = new object[] { onProperty };
                var func = requestBuilder.BuildRestResultFuncForMethod(
                    "Update",
                    new global::System.Type[] { typeof(global::Dispatch.Models.OnPropertyCreateUpdateModel) }
                );

                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>>)func(Client, arguments);
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>> global::Dispatch.DataAccess.IOnPropertyData.Update(global::Dispatch.Models.OnPropertyCreateUpdateModel onProperty)
            {
                // Explicit twin of Update and the last operation. Keep it in step with the public
                // Update above.
                var arguments = new object[] { onProperty };
                var func = requestBuilder.BuildRestResultFuncForMethod(
                    "Update",
                    new global::System.Type[] { typeof(global::Dispatch.Models.OnPropertyCreateUpdateModel) }
                );

                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>>)func(Client, arguments);
            }
        }
    }
}
#pragma warning restore
