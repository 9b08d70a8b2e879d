/*
 * Declares Refit calls to list system log entries, create one that returns a Guid, and delete by
 * Guids.
 */
using System.Net.Http;

using Refit;

using Common.DTOs;

using Dispatch.Models;

namespace Dispatch.DataAccess;

public interface ISystemLogData
{
    Task<ApiResponse<List<SystemLogModel>>> Get();
    Task<ApiResponse<Guid>> Create(SystemLogModel log);
    Task<ApiResponse<bool>> Delete(List<Guid> guids);
}
