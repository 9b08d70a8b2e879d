/*
 * Reads and writes resident records over the HTTP API through a Refit proxy on the named "api"
 * client. Most methods forward their arguments to IResidentData, await the reply and unwrap it
 * with ProcessResponse. GetByAddress(ResidentByAddressModel) first inspects the status code so it
 * can return null when there is no content. Each method turns a TaskCanceledException, the timeout
 * signal from HttpClient, into an AppException with a fixed connection-failure message, and lets
 * other exceptions propagate.
 */
using Common.DTOs.Visitor;
using Dispatch.DataAccess;
using Dispatch.Exceptions;
using Dispatch.Extensions;
using Dispatch.Models;
using Dispatch.Models.Visitor_Call;
using Refit;
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;

namespace Dispatch.Services
{
    public class ResidentRepository
    {
        private readonly IResidentData _residentData;

        public ResidentRepository(IHttpClientFactory httpClientFactory)
        {
            var client = httpClientFactory.CreateClient("api");
            // The proxy is built once in the constructor and shared by all the methods.
            _residentData = RestService.For<IResidentData>(client);
        }

        /// <summary>
        /// Returns the integer that ProcessResponse unwraps from the create reply.
        /// </summary>
        public async Task<int> Create(ResidentCreateModel resident)
        {
            try
            {
                return (await _residentData.Create(resident)).ProcessResponse();
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        /// <summary>
        /// Forwards Id unchanged and returns the boolean from the reply.
        /// </summary>
        public async Task<bool> Delete(int Id)
        {
            try
            {
                return (await _residentData.Delete(Id)).ProcessResponse();
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        /// <summary>
        /// Returns the resident model unwrapped from the reply for this id.
        /// </summary>
        public async Task<ResidentModel> Get(int id)
        {
            try
            {
                return (await _residentData.Get(id)).ProcessResponse();
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        /// <summary>
        /// Returns a list of residents for one address id and unit. The unit string is sent as
        /// given, even if it is null or empty.
        /// </summary>
        public async Task<List<ResidentListDto>> GetByAddress(int addressId, string unit)
        {
            try
            {
                return (await _residentData.GetByAddress(addressId, unit)).ProcessResponse();
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        /// <summary>
        /// Unlike the other methods here, this one keeps the raw response so it can check the
        /// status before unwrapping it.
        /// </summary>
        public async Task<ResidentModel> GetByAddress(ResidentByAddressModel resident)
        {
            try
            {
                var data = await _residentData.GetByAddress(resident);

                // A 204 No Content reply stands for no matching resident, and this check runs
                // before ProcessResponse ever sees that reply.
                if (data.StatusCode == HttpStatusCode.NoContent)
                {
                    // Callers must handle a null result, which is the only way this method reports
                    // that no resident matched.
                    return null;
                }
                    
                // Any status other than 204 is left to ProcessResponse to interpret.
                return data.ProcessResponse();
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        /// <summary>
        /// Returns the phone model stored for the given id.
        /// </summary>
        public async Task<PhoneModel> GetPhoneFromId(int id)
        {
            try
            {
                return (await _residentData.GetPhoneFromId(id)).ProcessResponse();
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        /// <summary>
        /// Takes the same arguments as GetByAddress(int, string) and returns the same list type,
        /// but calls the interface's SerchByAddress rather than GetByAddress.
        /// </summary>
        public async Task<List<ResidentListDto>> SearchByAddress(int addressId, string unit)
        {
            try
            {
                return (await _residentData.SerchByAddress(addressId, unit)).ProcessResponse();
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        /// <summary>
        /// Sends the search term as given and returns the matching residents.
        /// </summary>
        public async Task<List<ResidentSearchModel>> SearchByName(string searchTerm)
        {
            try
            {
                return (await _residentData.SearchByName(searchTerm)).ProcessResponse();
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        /// <summary>
        /// Sends the full model and returns only the boolean result.
        /// </summary>
        public async Task<bool> Update(ResidentModel resident)
        {
            try
            {
                return (await _residentData.Update(resident)).ProcessResponse();
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }
    }
}
