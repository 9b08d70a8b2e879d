/*
 * Refit client for pass reverse line items: Post creates, Put updates and Delete removes by id,
 * each reporting success as a bool.
 */
using Common.DTOs.Passes;
using Refit;

namespace Dispatch.DataAccess;

public interface IPassReverseLineItemData
{
    [Delete("/PassReverseLineItem/{passReverseLineItemId}")]
    Task<ApiResponse<bool>> Delete(int passReverseLineItemId);

    [Post("/PassReverseLineItem")]
    Task<ApiResponse<bool>> Post(PassReverseLineItemDto passReverseLineItemDto);

    [Put("/PassReverseLineItem")]
    Task<ApiResponse<bool>> Put(PassReverseLineItemDto passReverseLineItemDto);
}
