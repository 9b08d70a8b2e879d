/*
 * Wraps the vehicle processing endpoints and records processing status changes for tows. It
 * inherits GetVehicleProcessingStatus, which UpdateStatus uses to turn a tow's old and new
 * TowStatus into a VehicleProcessingStatus before Create posts it. A null mapping stops that chain
 * and returns false without a request. The other methods each await one call on a Refit
 * IVehicleProcessingData proxy built on the "api" named client, and pass the response through
 * ProcessResponse. A TaskCanceledException from a timed-out request is rethrown as an AppException
 * with a fixed connection-failure message.
 */
using Common.Classes;
using Common.DTOs.VehicleProcessing;
using Dispatch.DataAccess;
using Dispatch.Exceptions;
using Dispatch.Extensions;
using Dispatch.Models;
using Dispatch.Models.Vehicle_Processing;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Refit;

namespace Dispatch.Services
{
    public class VehicleProcessingRepository : VehicleProcessingHelpers
    {
        private readonly IHttpClientFactory _httpClientFactory;
        private readonly IVehicleProcessingData _vehicleProcessingData;

        public VehicleProcessingRepository(IHttpClientFactory httpClientFactory)
        {
            _httpClientFactory = httpClientFactory;

            var httpClient = httpClientFactory.CreateClient("api");

            _vehicleProcessingData = RestService.For<IVehicleProcessingData>(httpClient);
        }

        /// <summary>
        /// Accepts a nullable status so that UpdateStatus can hand over the mapping result
        /// directly. Null means there is nothing to record.
        /// </summary>
        public async Task<bool> Create(int locationId, int towId, VehicleProcessingStatus? processingStatus)
        {
            // Returns false without contacting the server, so a false from here cannot be told
            // apart from a false returned by ProcessResponse.
            if (processingStatus == null)
                return false;

            try
            {
                return (await _vehicleProcessingData.Create(locationId, towId, processingStatus.Value)).ProcessResponse();
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        /// <summary>
        /// IncrementProcessingStep and DecrementProcessingStep each send only the tow id. This
        /// class keeps no step count of its own.
        /// </summary>
        public async Task<bool> DecrementProcessingStep(int towId)
        {
            try
            {
                return (await _vehicleProcessingData.DecrementProcessingStep(towId)).ProcessResponse();
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        public async Task<List<VehicleProcessingModel>> GetByTow(int towId)
        {
            try
            {
                return (await _vehicleProcessingData.GetByTow(towId)).ProcessResponse();
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        /// <summary>
        /// Fetches letter data for several ids in one request rather than one call per id.
        /// </summary>
        public async Task<List<VehicleProcessingLetterDto>> GetCertLetterInfo(List<int> ids)
        {
            try
            {
                return (await _vehicleProcessingData.GetCertLetterInfo(ids)).ProcessResponse();
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        /// <summary>
        /// GetCopPrinted, GetInQueue and SearchCopPrinted all return VehicleProcessingTowModel
        /// lists for a set of location ids. Only SearchCopPrinted also forwards a search term.
        /// </summary>
        public async Task<List<VehicleProcessingTowModel>> GetCopPrinted(List<int> locations)
        {
            try
            {
                return (await _vehicleProcessingData.GetCopPrinted(locations)).ProcessResponse();
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        public async Task<List<VehicleProcessingTowModel>> GetInQueue(List<int> locations)
        {
            try
            {
                return (await _vehicleProcessingData.GetInQueue(locations)).ProcessResponse();
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        public async Task<TowDetailModel> GetJunkInfo(int towId)
        {
            try
            {
                return (await _vehicleProcessingData.GetJunkInfo(towId)).ProcessResponse();
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        public async Task<bool> IncrementProcessingStep(int towId)
        {
            try
            {
                return (await _vehicleProcessingData.IncrementProcessingStep(towId)).ProcessResponse();
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        /// <summary>
        /// Sends the tow id, the user id and the buyer id together in one request.
        /// </summary>
        public async Task<bool> JunkVehicle(int towId, int userId, int buyerId)
        {
            try
            {
                return (await _vehicleProcessingData.JunkVehicle(towId, userId, buyerId)).ProcessResponse();
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        public async Task<List<VehicleProcessingTowModel>> SearchCopPrinted(List<int> locations, string searchTerm)
        {
            try
            {
                return (await _vehicleProcessingData.SearchCopPrinted(locations, searchTerm)).ProcessResponse();
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        /// <summary>
        /// Mind the argument order: towId comes before locationId here, whereas Create takes
        /// locationId first.
        /// </summary>
        public async Task<bool> TerminateProcessing(int towId, int locationId)
        {
            try
            {
                return (await _vehicleProcessingData.TerminateProcessing(towId, locationId)).ProcessResponse();
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        public async Task<bool> UpdateOwner(VehicleOwnerModel vehicleOwner)
        {
            try
            {
                return (await _vehicleProcessingData.UpdateOwner(vehicleOwner)).ProcessResponse();
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        /// <summary>
        /// The TowStatus passed in is the status before the edit, while tow.Status holds the new
        /// status as an int. The two are compared as ints.
        /// </summary>
        public async Task<bool> UpdateStatus(TowCreateUpdateModel tow, TowStatus startingSatus)
        {
            // Don't do anything if the status didn't change
            if ((int) startingSatus == tow.Status)
                return true;

            try
            {
                // Example: startingSatus Active and tow.Status equal to (int)TowStatus.InYard map
                // to Inventory, so Create records Inventory for tow.TowId at tow.LocationId.
                // Active to Active never reaches this line because of the equality check above,
                // which returns true.
                var vehicleProcessingStatus = GetVehicleProcessingStatus(startingSatus, (TowStatus) tow.Status);

                // A null mapping, such as a move from InYard to Created, returns false and records
                // nothing.
                if (vehicleProcessingStatus == null)
                    return false;

                // Create repeats the null check and does its own timeout translation, so a timeout
                // during this call already arrives as AppException.
                return await Create(tow.LocationId, tow.TowId, vehicleProcessingStatus);
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        /// <summary>
        /// Sends the whole batch model in one request. Unlike UpdateStatus, it does no status
        /// mapping here.
        /// </summary>
        public async Task<bool> UpdateStatusMany(UpdateProcessingStatusManyModel updateProcessingStatusManyModel)
        {
            try
            {
                return (await _vehicleProcessingData.UpdateStatusMany(updateProcessingStatusManyModel)).ProcessResponse();
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }
    }
}
