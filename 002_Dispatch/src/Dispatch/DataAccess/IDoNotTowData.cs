/*
 * Refit client for the do-not-tow entries of an account, covering single-record CRUD, listing and
 * searching, bulk removal of expired entries, bulk extension of expiration dates, and an add that
 * spans a whole property management. Several calls return an int from the server rather than a
 * record.
 */
using Common.DTOs.DoNotTow;
using Dispatch.Models;
using Refit;

namespace Dispatch.DataAccess;

public interface IDoNotTowData
{
    /// <summary>
    /// The model goes in the body and the id goes in the path; the parameter name must match the
    /// placeholder spelling for Refit to bind it.
    /// </summary>
    [Post("/DoNotTow/AddByPropertyManagement/{propertyManagmentId}")]
    Task<ApiResponse<int>> AddByPropertyManagement([Body] DoNotTowModel doNotTow, int propertyManagmentId);

    [Post("/DoNotTow")]
    Task<ApiResponse<int>> Create([Body] DoNotTowModel doNotTow);

    [Delete("/DoNotTow/{id}")]
    Task<ApiResponse<bool>> Delete(int id);

    /// <summary>
    /// Same operation as DeleteExpired, but with no account segment, so it covers all accounts in
    /// one call.
    /// </summary>
    [Delete("/DoNotTow/DeleteExpired/All/{daysExpired}")]
    Task<ApiResponse<int>> DeleteAllExpired(int daysExpired);

    [Delete("/DoNotTow/DeleteExpired/{accountId}/{daysExpired}")]
    Task<ApiResponse<int>> DeleteExpired(int accountId, int daysExpired);

    [Put("/DoNotTow/ExtendExpirationDates")]
    Task<ApiResponse<int>> ExtendExpirationDates([Body] DoNotTowExtendExpirationsDto extension);

    [Get("/DoNotTow/{id}")]
    Task<ApiResponse<DoNotTowModel>> Get(int id);

    [Get("/DoNotTow/Account/{accountId}/{userId}")]
    Task<ApiResponse<List<DoNotTowModel>>> GetAll(int accountId, int userId);

    /// <summary>
    /// Unlike IsBanned in IBannedVehicleData, this lookup returns an int rather than a bool.
    /// </summary>
    [Get("/DoNotTow/IsInDatabase/{accountId}/{license}")]
    Task<ApiResponse<int>> IsInDatabase(int accountId, string license);

    [Get("/DoNotTow/Search/{accountId}/{searchTerm}/{userId}")]
    Task<ApiResponse<List<DoNotTowModel>>> Search(int accountId, string searchTerm, int userId);
        
    /// <summary>
    /// The literal NoPlates segment gives this route fewer segments than Search, so the two do not
    /// collide.
    /// </summary>
    [Get("/DoNotTow/Search/{accountId}/NoPlates")]
    Task<ApiResponse<List<DoNotTowModel>>> SearchNoPlates(int accountId);

    [Put("/DoNotTow")]
    Task<ApiResponse<bool>> Update([Body] DoNotTowModel doNotTow);
}
