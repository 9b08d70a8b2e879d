/*
 * Refit client for form attachments: Create posts an AttachmentDto and gets an int back, Delete
 * removes one by id, and GetByForm lists those of a form.
 */
using Common.DTOs.Form;
using Refit;

namespace Dispatch.DataAccess;

public interface IAttachmentData
{
    [Post("/Attachments")]
    Task<ApiResponse<int>> Create([Body] AttachmentDto attachment);

    [Delete("/Attachments/{id}")]
    Task<ApiResponse<bool>> Delete(int id);

    [Get("/Attachments/Form/{formId}")]
    Task<ApiResponse<List<AttachmentDto>>> GetByForm(int formId);
}
