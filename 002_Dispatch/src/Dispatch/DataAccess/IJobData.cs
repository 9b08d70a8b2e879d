/*
 * Refit client for Job objects: create one from a named template, submit with a billing type, or
 * update with an address id; every call returns a Job.
 */
using Dispatch.Classes.ReloLetters;
using Refit;

namespace Dispatch.DataAccess;

public interface IJobData
{
    [Post("/jobs/jobTemplate")]
    Task<ApiResponse<Job>> CreateFromTemplate([Query] string templateName);

    [Post("/jobs/{jobId}/submit")]
    Task<ApiResponse<Job>> Submit(int jobId, [Query] string billingType);

    [Post("/jobs/{jobId}/update")]
    Task<ApiResponse<Job>> Update(int jobId, [Query] int addressId);
}
