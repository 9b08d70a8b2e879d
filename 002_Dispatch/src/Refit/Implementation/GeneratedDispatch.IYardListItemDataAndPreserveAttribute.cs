/*
 * Implements IYardListItemData through Refit's request builder. Each GetByYardList call packs
 * yardListId into an argument array and asks requestBuilder for the REST function matching the
 * method name and an int parameter. It then invokes that function with Client and casts the result
 * to a task of ApiResponse wrapping a YardListItemDto list. Also declares PreserveAttribute, a
 * flag-carrying attribute that is hidden from editors and excluded from code coverage.
 */
#pragma warning disable
namespace Refit.Implementation
{
    using System;
    using System.Collections.Generic;
    using System.Net.Http;
    using System.Threading.Tasks;

    using global::Dispatch.DataAccess;

    using global::DispatchRefitInternalGenerated;

    static partial class GeneratedDispatch
    {

        partial class DispatchDataAccessIYardListItemData : IYardListItemData
        {
            public Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.YardList.YardListItemDto>>> GetByYardList (int yardListId) {
                var arguments = new object[] { yardListId };
                // The name string and type array must match the interface method's signature,
                // because the builder resolves the method by them.
                return (Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.YardList.YardListItemDto>>>)requestBuilder.BuildRestResultFuncForMethod("GetByYardList", new global::System.Type[] { typeof(int) })(Client, arguments);
            }

            /// <summary>
            /// Calls made through an IYardListItemData reference land here; this repeats the same
            /// steps instead of delegating.
            /// </summary>
            Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.YardList.YardListItemDto>>> global::Dispatch.DataAccess.IYardListItemData.GetByYardList (int yardListId) {
                var arguments = new object[] { yardListId };
                return (Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.YardList.YardListItemDto>>>)requestBuilder.BuildRestResultFuncForMethod("GetByYardList", new global::System.Type[] { typeof(int) })(Client, arguments);
            }
        }
    }
}
#pragma warning restore
namespace DispatchRefitInternalGenerated
{
    /// <summary>
    /// AllowMultiple is false, so each target can carry this attribute at most once.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
    [global::System.AttributeUsage(global::System.AttributeTargets.Class | global::System.AttributeTargets.Struct | global::System.AttributeTargets.Enum | global::System.AttributeTargets.Constructor | global::System.AttributeTargets.Method | global::System.AttributeTargets.Property | global::System.AttributeTargets.Field | global::System.AttributeTargets.Event | global::System.AttributeTargets.Interface | global::System.AttributeTargets.Delegate, AllowMultiple = false)] 
    sealed class PreserveAttribute : global::System.Attribute
    {
        public bool AllMembers;
        public bool Conditional;
    }
}
