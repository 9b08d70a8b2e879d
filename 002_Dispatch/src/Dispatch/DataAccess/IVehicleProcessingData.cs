/*
 * Declares a Refit HTTP client for the vehicle processing endpoints: creating a processing record,
 * moving a tow's processing step up or down, terminating or junking a vehicle, and reading queues,
 * letter data and junk details. Refit builds the implementation from the route attributes and
 * fills each {name} segment from the parameter of the same name. Every call returns an ApiResponse
 * wrapper, so callers read the status and content from it rather than relying on an exception for
 * an error status.
 */
using Common.Classes;
using Common.DTOs.VehicleProcessing;
using Dispatch.Models;
using Dispatch.Models.Vehicle_Processing;
using Refit;

namespace Dispatch.DataAccess
{
    public interface IVehicleProcessingData
    {
        [Post("/VehicleProcessing/{locationId}/{towId}/{processingStatus}")]
        Task<ApiResponse<bool>> Create(int locationId, int towId, VehicleProcessingStatus processingStatus);

        [Post("/VehicleProcessing/Decrement/{towId}")]
        Task<ApiResponse<bool>> DecrementProcessingStep(int towId);

        [Get("/VehicleProcessing/GetByTow/{towId}")]
        Task<ApiResponse<List<VehicleProcessingModel>>> GetByTow(int towId);

        /// <summary>
        /// Multi format repeats the key once per id, so ids 4 and 9 become ?ids=4&amp;ids=9.
        /// </summary>
        [Get("/VehicleProcessing/CertLetterInfo")]
        Task<ApiResponse<List<VehicleProcessingLetterDto>>> GetCertLetterInfo([Query(CollectionFormat.Multi)] List<int> ids);

        [Get("/VehicleProcessing/CopPrinted")]
        Task<ApiResponse<List<VehicleProcessingTowModel>>> GetCopPrinted([Query(CollectionFormat.Multi)] List<int> locations);

        [Get("/VehicleProcessing/InProcess")]
        Task<ApiResponse<List<VehicleProcessingTowModel>>> GetInQueue([Query(CollectionFormat.Multi)] List<int> locations);

        [Get("/VehicleProcessing/Junk/{towId}")]
        Task<ApiResponse<TowDetailModel>> GetJunkInfo(int towId);

        [Post("/VehicleProcessing/Increment/{towId}")]
        Task<ApiResponse<bool>> IncrementProcessingStep(int towId);

        [Put("/VehicleProcessing/JunkVehicle/{towId}/{userId}/{buyerId}")]
        Task<ApiResponse<bool>> JunkVehicle(int towId, int userId, int buyerId);

        /// <summary>
        /// searchTerm goes into the query string alongside the repeated locations keys.
        /// </summary>
        [Get("/VehicleProcessing/CopPrintedSearch")]
        Task<ApiResponse<List<VehicleProcessingTowModel>>> SearchCopPrinted([Query(CollectionFormat.Multi)] List<int> locations, [Query] string searchTerm);

        [Post("/VehicleProcessing/Terminate/{towId}/{locationId}")]
        Task<ApiResponse<bool>> TerminateProcessing(int towId, int locationId);

        [Put("/VehicleProcessing/Owner")]
        Task<ApiResponse<bool>> UpdateOwner(VehicleOwnerModel vehicleOwner);

        [Post("/VehicleProcessing/UpdateStatusMany")]
        Task<ApiResponse<bool>> UpdateStatusMany([Body] UpdateProcessingStatusManyModel updateProcessingStatusManyModel);
    }
}
