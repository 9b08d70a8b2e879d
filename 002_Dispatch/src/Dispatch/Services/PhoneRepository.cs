/*
 * Creates, deletes and looks up phone records through the server API. The constructor builds a
 * Refit client over the "api" HttpClient. Each method makes one call with that client and converts
 * the awaited response with Extensions.DataAccess.ProcessResponse. A TaskCanceledException is
 * rethrown as an AppException with a connection-timeout message, while other exceptions pass
 * through.
 */
using Dispatch.DataAccess;
using Dispatch.Exceptions;
using Dispatch.Extensions;
using Dispatch.Models;
using Dispatch.Models.Phone;
using Refit;

namespace Dispatch.Services
{
    public class PhoneRepository
    {
        /// <summary>
        /// Created once in the constructor and shared by all four methods.
        /// </summary>
        private readonly IPhoneData _phoneData;

        public PhoneRepository(IHttpClientFactory httpClientFactory)
        {
            var api = httpClientFactory.CreateClient("api");
            _phoneData = RestService.For<IPhoneData>(api);
        }

        /// <summary>
        /// Create a phone.
        /// </summary>
        /// <param name="residentId"></param>
        /// <param name="phoneNumber"></param>
        /// <returns>id of phone created.</returns>
        public async Task<int> Create(int residentId, string phoneNumber)
        {
            try
            {
                // Takes the resident id and the raw number string rather than a model; the number
                // is passed on as given, with no formatting done here.
                var response = await _phoneData.Create(residentId, phoneNumber);

                return Extensions.DataAccess.ProcessResponse<int>(response);
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        /// <summary>
        /// Deletes phone by passed id
        /// </summary>
        /// <param name="id"></param>
        /// <returns>Success</returns>
        public async Task<bool> Delete(int id)
        {
            try
            {
                // Takes the phone's own id, as returned by Create, not the resident id.
                var response = await _phoneData.Delete(id);

                return Extensions.DataAccess.ProcessResponse<bool>(response);
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        /// <summary>
        /// Gets phone by passed phone number.
        /// </summary>
        /// <param name="phoneNumber"></param>
        /// <returns>PhoneModel</returns>
        public async Task<PhoneModel?> GetByPhoneNumber(string phoneNumber)
        {
            // The return type is nullable, so callers should check for null before using the
            // PhoneModel.
            try
            {
                var response = await _phoneData.GetByPhoneNumber(phoneNumber);

                return Extensions.DataAccess.ProcessResponse<PhoneModel>(response);
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        /// <summary>
        /// Gets a list of phones by residentId
        /// </summary>
        /// <param name="residentId"></param>
        /// <returns>List of PhoneNumberModels</returns>
        public async Task<List<PhoneNumberModel>> GetByResident(int residentId)
        {
            try
            {
                // GetByresident is the data interface's name as written. This method returns
                // PhoneNumberModel items, a different type from the PhoneModel that
                // GetByPhoneNumber returns.
                var response = await _phoneData.GetByresident(residentId);

                return Extensions.DataAccess.ProcessResponse<List<PhoneNumberModel>>(response);
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }
    }
}
