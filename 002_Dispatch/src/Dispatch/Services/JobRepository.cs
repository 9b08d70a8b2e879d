/*
 * Drives job creation from a template, submission and update against the "clickApi" named
 * HttpClient. Calls go through a Refit proxy of IJobData configured with an XmlContentSerializer,
 * so bodies are handled as XML. Each call returns the Job that
 * Extensions.DataAccess.ProcessResponse extracts. A TaskCanceledException becomes an AppException
 * reading only "Connection Failure".
 */
using Dispatch.Classes.ReloLetters;
using Dispatch.DataAccess;
using Dispatch.Exceptions;
using Dispatch.Extensions;
using Refit;

namespace Dispatch.Services;

public class JobRepository
{
    private readonly IJobData _jobData;

    public JobRepository(IHttpClientFactory httpClientFactory)
    {
        var httpClient = httpClientFactory.CreateClient("clickApi");

        // Refit otherwise uses a JSON serializer; passing these settings to RestService.For
        // switches every call on this proxy to XML.
        var settings = new RefitSettings { ContentSerializer = new XmlContentSerializer() };

        _jobData = RestService.For<IJobData>(httpClient, settings);
    }

    public async Task<Job> CreateFromTemplate(string templateName)
    {
        try
        {
            var response = await _jobData.CreateFromTemplate(templateName);
            return Extensions.DataAccess.ProcessResponse<Job>(response);
        }
        catch (TaskCanceledException)
        {
            throw new AppException("Connection Failure");
        }
    }

    /// <summary>
    /// The Job? return lets callers receive null from ProcessResponse, matching Update but not
    /// CreateFromTemplate.
    /// </summary>
    public async Task<Job?> Submit(int jobId, string billingType)
    {
        try
        {
            var response = await _jobData.Submit(jobId, billingType);
            return Extensions.DataAccess.ProcessResponse<Job>(response);
        }
        catch (TaskCanceledException)
        {
            throw new AppException("Connection Failure");
        }
        catch (Exception)
        {
            // A bare throw rethrows with the original stack trace, so this catch behaves the same
            // as having no catch at all.
            throw;
        }
    }

    public async Task<Job?> Update(int jobId, int addressListId)
    {
        try
        {
            var response = await _jobData.Update(jobId, addressListId);
            return Extensions.DataAccess.ProcessResponse<Job>(response);
        }
        catch (TaskCanceledException)
        {
            throw new AppException("Connection Failure");
        }
    }
}
