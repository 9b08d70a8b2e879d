/*
 * Sends checklist operations over HTTP. Each method boxes its parameters and asks the
 * IRequestBuilder for the request function keyed by name and parameter types. It invokes that
 * function on Client and casts the result to its Task<ApiResponse<T>> type. The forms are uneven
 * here: Create and Delete have public and explicit forms, DeleteAll and GetActive are public only,
 * and SetCompletedStatus and UpdateLastNotification exist only as explicit IChecklistData members.
 */
using Dispatch.Models.Reminder;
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
        [ExcludeFromCodeCoverage]
        [DebuggerNonUserCode]
        [global::DispatchRefitInternalGenerated.Preserve]
        [Obfuscation(Exclude = true)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        partial class DispatchDataAccessIChecklistData : global::Dispatch.DataAccess.IChecklistData
        {
            /// <summary>
            /// Set once in the constructor and read by every method below; neither it nor
            /// requestBuilder is checked for null.
            /// </summary>
            public HttpClient Client { get; }
            readonly IRequestBuilder requestBuilder;

            public DispatchDataAccessIChecklistData(HttpClient client, IRequestBuilder requestBuilder)
            {
                Client = client;
                this.requestBuilder = requestBuilder;
            }

            public Task<ApiResponse<int>> Create(ChecklistModel checklistItem)
            {
                var arguments = new object[] { checklistItem };
                // The model is the single argument, and its Type array names ChecklistModel in
                // full, matching the parameter.
                return (Task<ApiResponse<int>>)requestBuilder.BuildRestResultFuncForMethod("Create", new Type[] { typeof(global::Dispatch.Models.Reminder.ChecklistModel) })(Client, arguments);
            }

            Task<ApiResponse<int>> global::Dispatch.DataAccess.IChecklistData.Create(ChecklistModel checklistItem)
            {
                var arguments = new object[] { checklistItem };
                return (Task<ApiResponse<int>>)requestBuilder.BuildRestResultFuncForMethod("Create", new Type[] { typeof(global::Dispatch.Models.Reminder.ChecklistModel) })(Client, arguments);
            }

            public Task<ApiResponse<bool>> Delete(int id)
            {
                var arguments = new object[] { id };
                // Delete(2) builds {2} with types {int}, and the result is cast to
                // Task<ApiResponse<bool>>.
                return (Task<ApiResponse<bool>>)requestBuilder.BuildRestResultFuncForMethod("Delete", new Type[] { typeof(int) })(Client, arguments);
            }

            Task<ApiResponse<bool>> global::Dispatch.DataAccess.IChecklistData.Delete(int id)
            {
                var arguments = new object[] { id };
                return (Task<ApiResponse<bool>>)requestBuilder.BuildRestResultFuncForMethod("Delete", new Type[] { typeof(int) })(Client, arguments);
            }

            public Task<ApiResponse<bool>> DeleteAll()
            {
                var arguments = new object[] {  };
                // Takes no parameters, so both the argument array and the Type array are empty.
                // The builder is asked for the "DeleteAll" function with a zero-length signature.
                return (Task<ApiResponse<bool>>)requestBuilder.BuildRestResultFuncForMethod("DeleteAll", new Type[] {  })(Client, arguments);
            }

            public Task<ApiResponse<List<ChecklistModel>>> GetActive(List<int> locations)
            {
                var arguments = new object[] { locations };
                // The whole list travels as one array element, not one element per id. The Type
                // array therefore holds typeof(List<int>), which must match the parameter exactly.
                return (Task<ApiResponse<List<ChecklistModel>>>)requestBuilder.BuildRestResultFuncForMethod("GetActive", new Type[] { typeof(List<int>) })(Client, arguments);
            }

            /// <summary>
            /// Only the explicit form exists, so this call is reachable only through an
            /// IChecklistData reference, not on the class directly.
            /// </summary>
            Task<ApiResponse<bool>> global::Dispatch.DataAccess.IChecklistData.SetCompletedStatus(int id)
            {
                var arguments = new object[] { id };
                return (Task<ApiResponse<bool>>)requestBuilder.BuildRestResultFuncForMethod("SetCompletedStatus", new Type[] { typeof(int) })(Client, arguments);
            }

            Task<ApiResponse<bool>> global::Dispatch.DataAccess.IChecklistData.UpdateLastNotification(int id)
            {
                var arguments = new object[] { id };
                // Same {int} signature as SetCompletedStatus and Delete, so the name
                // "UpdateLastNotification" is what selects this request.
                return (Task<ApiResponse<bool>>)requestBuilder.BuildRestResultFuncForMethod("UpdateLastNotification", new Type[] { typeof(int) })(Client, arguments);
            }
        }
    }
}
