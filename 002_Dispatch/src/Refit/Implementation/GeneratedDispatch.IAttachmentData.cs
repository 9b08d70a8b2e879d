/*
 * Implements the attachment data interface by turning each call into an HTTP request. Every method
 * packs its parameters into an object array and asks requestBuilder for the REST function matching
 * the method name and parameter types. It then runs that function against Client and casts the
 * returned object to the task type the interface declares.
 */
using Refit;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace Refit.Implementation
{
    partial class GeneratedDispatch
    {
        partial class DispatchDataAccessIAttachmentData : global::Dispatch.DataAccess.IAttachmentData
        {
            Task<ApiResponse<int>> global::Dispatch.DataAccess.IAttachmentData.Create(global::Common.DTOs.Form.AttachmentDto attachment)
            {
                var arguments = new object[] { attachment };
                // For Create(attachment), the arguments are {attachment} and the types are
                // {AttachmentDto}. If the built function yields any other task type, the cast
                // throws InvalidCastException.
                return (Task<ApiResponse<int>>)requestBuilder.BuildRestResultFuncForMethod("Create", new Type[] { typeof(global::Common.DTOs.Form.AttachmentDto) })(Client, arguments);
            }

            Task<ApiResponse<bool>> global::Dispatch.DataAccess.IAttachmentData.Delete(int id)
            {
                var arguments = new object[] { id };
                return (Task<ApiResponse<bool>>)requestBuilder.BuildRestResultFuncForMethod("Delete", new Type[] { typeof(int) })(Client, arguments);
            }

            Task<ApiResponse<List<global::Common.DTOs.Form.AttachmentDto>>> global::Dispatch.DataAccess.IAttachmentData.GetByForm(int formId)
            {
                var arguments = new object[] { formId };
                // Same one-int shape as Delete, so only the name string "GetByForm" makes the
                // builder pick this request and not the delete.
                return (Task<ApiResponse<List<global::Common.DTOs.Form.AttachmentDto>>>)requestBuilder.BuildRestResultFuncForMethod("GetByForm", new Type[] { typeof(int) })(Client, arguments);
            }
        }
    }
}
