/*
 * Refit client whose Create posts a DeletedRecordModel, while Get sends its search model as the
 * body of a GET request.
 */
using Dispatch.Models.Deleted_Record;
using Refit;

namespace Dispatch.DataAccess;

public interface IDeletedRecordData
{
    [Post("/DeletedRecords")]
    Task<ApiResponse<int>> Create([Body] DeletedRecordModel deletedRecord);

    [Get("/DeletedRecords")]
    Task<ApiResponse<List<DeletedRecordModel>>> Get([Body] DeletedRecordSearchModel deletedRecordSearch);
}
