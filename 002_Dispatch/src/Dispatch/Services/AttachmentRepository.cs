/*
 * Creates, deletes and lists form attachments through a Refit client built once over the factory's
 * "api" HttpClient. Each method awaits a single call, passes the response to
 * Extensions.DataAccess.ProcessResponse and returns its result. A TaskCanceledException from an
 * HttpClient timeout becomes an AppException, and other failures propagate.
 */
using Dispatch.DataAccess;
using Dispatch.Exceptions;
using Dispatch.Extensions;

using Refit;

using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

using Common.DTOs.Form;


namespace Dispatch.Services
{
    public class AttachmentRepository
    {
        private readonly IAttachmentData _attachmentData;

        public AttachmentRepository(IHttpClientFactory httpClientFactory)
        {
            var httpClient = httpClientFactory.CreateClient("api");
            _attachmentData = RestService.For<IAttachmentData>(httpClient);
        }

        /// <summary>
        /// Returns the int ProcessResponse yields from the create response.
        /// </summary>
        public async Task<int> Create(AttachmentDto attachment)
        {
            try
            {
                return Extensions.DataAccess.ProcessResponse(await _attachmentData.Create(attachment));
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }


        public async Task<bool> Delete(int id)
        {
            try
            {
                return Extensions.DataAccess.ProcessResponse(await _attachmentData.Delete(id));
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        /// <summary>
        /// Lists attachments by form id in one request; the list is returned as ProcessResponse
        /// yields it, with no local filtering, and removal goes id by id through Delete.
        /// </summary>
        public async Task<List<AttachmentDto>> GetByForm(int formId)
        {
            try
            {
                return Extensions.DataAccess.ProcessResponse(await _attachmentData.GetByForm(formId));
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }
    }
}
