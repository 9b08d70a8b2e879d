/*
 * Wraps the voided-sticker HTTP API through a Refit proxy over the api named HttpClient. Each
 * method sends one request, converts the result with ProcessResponse, and rethrows a timeout as an
 * AppException carrying the connection-failure message.
 */
using Dispatch.DataAccess;
using Dispatch.Exceptions;
using Dispatch.Extensions;
using Dispatch.Models;
using Refit;
using System.Net.Http;

namespace Dispatch.Services
{
    public class VoidedStickerRepository
    {
        /// <summary>
        /// Assigned only in the constructor and shared by every method.
        /// </summary>
        private IVoidedStickerData _voidedStickerData;

        public VoidedStickerRepository(IHttpClientFactory httpClientFactory)
        {
            var client = httpClientFactory.CreateClient("api");

            _voidedStickerData = RestService.For<IVoidedStickerData>(client);
        }

        /// <summary>
        /// Create and Update both send a StickerCreateUpdateModel. Create returns an int and Update
        /// returns a bool.
        /// </summary>
        public async Task<int> Create(StickerCreateUpdateModel sticker)
        {
            try
            {
                return (await _voidedStickerData.Create(sticker)).ProcessResponse<int>();
            }
            catch (TaskCanceledException)
            {
                // HttpClient signals a timeout with TaskCanceledException, which is why only that
                // type is caught.
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        /// <summary>
        /// Delete reports its outcome as the bool from ProcessResponse.
        /// </summary>
        public async Task<bool> Delete(int id)
        {
            try
            {
                return (await _voidedStickerData.Delete(id)).ProcessResponse<bool>();
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        public async Task<StickerModel> Get(int id)
        {
            try
            {
                return (await _voidedStickerData.Get(id)).ProcessResponse<StickerModel>();
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        /// <summary>
        /// Sends all ids together with one status value in a single request, so that value applies
        /// to the whole list. An empty list is forwarded unchanged.
        /// </summary>
        public async Task<bool> SetSlackStatus(List<int> ids, bool status)
        {
            try
            {
                return (await _voidedStickerData.SetSlackStatus(ids, status)).ProcessResponse<bool>();
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        public async Task<bool> Update(StickerCreateUpdateModel sticker)
        {
            try
            {
                return (await _voidedStickerData.Update(sticker)).ProcessResponse<bool>();
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }
    }
}
