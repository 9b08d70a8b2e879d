/*
 * Refit client for checklist items: create, delete one or all, list the active items for a set of
 * locations, and two PUTs that mark an item.
 */
using Dispatch.Models.Reminder;
using Refit;

namespace Dispatch.DataAccess;

public interface IChecklistData
{
    [Post("/Checklist")]
    Task<ApiResponse<int>> Create(ChecklistModel checklistItem);

    [Delete("/Checklist/{id}")]
    Task<ApiResponse<bool>> Delete(int id);

    [Delete("/Checklist")]
    Task<ApiResponse<bool>> DeleteAll();

    /// <summary>
    /// CollectionFormat.Multi repeats the key for each item, so locations [1, 4] becomes
    /// ?locations=1&amp;locations=4 on the query string.
    /// </summary>
    [Get("/Checklist/Active")]
    Task<ApiResponse<List<ChecklistModel>>> GetActive([Query(CollectionFormat.Multi)] List<int> locations);

    /// <summary>
    /// Neither PUT sends a body; the id in the route is the only input.
    /// </summary>
    [Put("/Checklist/{id}/Completed")]
    Task<ApiResponse<bool>> SetCompletedStatus(int id);

    [Put("/Checklist/{id}/LastNotification")]
    Task<ApiResponse<bool>> UpdateLastNotification(int id);
}
