/*
 * Reads and writes tow notes through a Refit proxy built on the named "api" client. Each method
 * passes its arguments to ITowNoteData, awaits the reply and unwraps it with ProcessResponse.
 * TaskCanceledException, raised on a timeout, is rethrown as an AppException with a fixed
 * connection-failure message, and other exceptions pass through.
 */
using Dispatch.DataAccess;
using Dispatch.Exceptions;
using Dispatch.Extensions;
using Dispatch.Models.TowNote;
using Refit;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace Dispatch.Services
{
    public class TowNoteRepository
    {
        private readonly ITowNoteData _towNoteData;

        public TowNoteRepository(IHttpClientFactory httpClientFactory)
        {
            var client = httpClientFactory.CreateClient("api");
            // The proxy is built once and shared by all the methods on this instance.
            _towNoteData = RestService.For<ITowNoteData>(client);
        }

        /// <summary>
        /// Returns the integer that ProcessResponse takes from the create reply.
        /// </summary>
        public async Task<int> Create(TowNoteModel towNote)
        {
            try
            {
                return (await _towNoteData.Create(towNote)).ProcessResponse();
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        /// <summary>
        /// Returns the boolean result of the delete for this note id.
        /// </summary>
        public async Task<bool> Delete(int id)
        {
            try
            {
                return (await _towNoteData.Delete(id)).ProcessResponse();
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        /// <summary>
        /// Fetches a single note by the note's own id.
        /// </summary>
        public async Task<TowNoteModel> Get(int id)
        {
            try
            {
                return (await _towNoteData.Get(id)).ProcessResponse();
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        /// <summary>
        /// Takes the id of the tow, not a note id, and returns every note attached to that tow.
        /// </summary>
        public async Task<List<TowNoteModel>> GetByTow(int towId)
        {
            try
            {
                return (await _towNoteData.GetByTow(towId)).ProcessResponse();
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        /// <summary>
        /// Sends the full model and returns only the boolean result.
        /// </summary>
        public async Task<bool> Update(TowNoteModel towNote)
        {
            try
            {             
                return (await _towNoteData.Update(towNote)).ProcessResponse();
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }
    }
}
