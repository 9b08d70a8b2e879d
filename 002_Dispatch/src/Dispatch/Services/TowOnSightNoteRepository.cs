/*
 * Reads and writes notes attached to tow-on-sight records through a Refit proxy on the factory's
 * "api" client. Each method forwards its arguments to ITowOnSightNoteData, awaits the reply and
 * unwraps it with ProcessResponse. A request timeout, seen as TaskCanceledException, becomes an
 * AppException with a fixed message, and other exceptions pass through.
 */
using Common.DTOs.TowOnSightNote;
using Dispatch.DataAccess;
using Dispatch.Exceptions;
using Dispatch.Extensions;
using Refit;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace Dispatch.Services
{
    public class TowOnSightNoteRepository
    {
        /// <summary>
        /// This field is set only in the constructor, even though it is not declared readonly.
        /// </summary>
        private ITowOnSightNoteData _towOnSightNoteData;

        public TowOnSightNoteRepository(IHttpClientFactory httpClientFactory)
        {
            var client = httpClientFactory.CreateClient("api");
            // Refit builds the proxy once, and every method on this instance uses it.
            _towOnSightNoteData = RestService.For<ITowOnSightNoteData>(client);
        }

        /// <summary>
        /// Unlike TowNoteRepository.Create, this returns a boolean rather than a new id.
        /// </summary>
        public async Task<bool> Create(TowOnSightNoteDto towOnSightNote)
        {
            try
            {
                return (await _towOnSightNoteData.Create(towOnSightNote)).ProcessResponse();
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        /// <summary>
        /// Returns the boolean result that the API reports for deleting this note id.
        /// </summary>
        public async Task<bool> Delete(int id)
        {
            try
            {
                return (await _towOnSightNoteData.Delete(id)).ProcessResponse();
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        /// <summary>
        /// Fetches one note by the note's own id.
        /// </summary>
        public async Task<TowOnSightNoteDto> Get(int id)
        {
            try
            {
                return (await _towOnSightNoteData.Get(id)).ProcessResponse();
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        /// <summary>
        /// Takes the id of the tow-on-sight record and returns every note linked to it.
        /// </summary>
        public async Task<List<TowOnSightNoteDto>> GetByTowOnSight(int towOnSightId)
        {
            try
            {
                return (await _towOnSightNoteData.GetByTowOnSight(towOnSightId)).ProcessResponse();
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        /// <summary>
        /// Sends the full DTO and returns only the boolean result.
        /// </summary>
        public async Task<bool> Update(TowOnSightNoteDto towOnSightNote)
        {
            try
            {
                return (await _towOnSightNoteData.Update(towOnSightNote)).ProcessResponse();
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }
    }
}
