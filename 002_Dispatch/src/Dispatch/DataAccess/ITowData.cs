/*
 * Refit client for the tow endpoints: creating, duplicating, updating and deleting tows, listing
 * and searching them by location and status, and reading invoice numbers, shift postings, driver
 * and account totals and owner addresses. Location and id lists travel as repeated query keys. The
 * date, range and search filters are objects serialized into the request body, even on GET routes.
 * Every call returns an ApiResponse, so callers check the status before reading the content.
 */
using Common.Classes;
using Common.DTOs.Tow;
using Common.DTOs.VehicleProcessing;
using Dispatch.Models;
using Dispatch.Models.Tow;
using Refit;

namespace Dispatch.DataAccess
{
    public interface ITowData
    {
        /// <summary>
        /// Create and CreateCommercial take the same model and differ only in route. On this side,
        /// the route is the only thing that separates a commercial tow from a regular one.
        /// </summary>
        [Post("/Tows")]
        Task<ApiResponse<int>> Create([Body] TowCreateUpdateModel tow);

        [Post("/Tows/Commercial")]
        Task<ApiResponse<int>> CreateCommercial([Body] TowCreateUpdateModel tow);

        [Delete("/Tows/{id}")]
        Task<ApiResponse<bool>> Delete(int id);

        /// <summary>
        /// Both ids fill path segments, so Duplicate(12, 4) posts to /Tows/Duplicate/12/4 with no
        /// body.
        /// </summary>
        [Post("/Tows/Duplicate/{id}/{driverId}")]
        Task<ApiResponse<int>> Duplicate(int id, int driverId);

        /// <summary>
        /// The Get overloads are chosen at compile time by their argument lists. Parameters that
        /// are neither in the route nor marked, such as towStatus, searchTerm and count, become
        /// plain query keys.
        /// </summary>
        [Get("/Tows")]
        Task<ApiResponse<List<TowListDto>>> Get([Query(CollectionFormat.Multi)] List<int> locations, TowStatus towStatus);

        [Get("/Tows/{id}")]
        Task<ApiResponse<TowDetailModel>> Get(int id);

        [Get("/Tows/SearchWithCount")]
        Task<ApiResponse<List<TowListDto>>> Get([Query(CollectionFormat.Multi)] List<int> locations, TowStatus towStatus, string searchTerm, int count);

        [Get("/Tows/SearchReleased")]
        Task<ApiResponse<List<TowListDto>>> Get([Query(CollectionFormat.Multi)] List<int> locations, string searchTerm);

        /// <summary>
        /// Like the other date, range and total lookups below, this GET sends its filter object as
        /// a serialized body rather than in the query string.
        /// </summary>
        [Get("/Tows/ByDate")]
        Task<ApiResponse<List<DispatchLogDto>>> GetByDate([Body] DispatchLogQueryDto dispatchLogQuery);

        [Get("/Tows/ByDateRange")]
        Task<ApiResponse<List<TowDetailModel>>> GetByDateRange([Body] TowBatchPdfSearchModel towBatchPdfSearchModel);

        [Get("/Tows/ByLocationDateRange")]
        Task<ApiResponse<List<TowTotalModel>>> GetByLocationDateRange([Body] TowTotalSearchModel searchModel);

        [Get("/Tows/DriverTotals/{invoiceNumber}")]
        Task<ApiResponse<List<DriverTotal>>> GetDriverTotals(string invoiceNumber);

        /// <summary>
        /// Only the cutoff DateTime is serialized as the body, and the highest invoice number comes
        /// back as a string.
        /// </summary>
        [Get("/Tows/HighestInvoice")]
        Task<ApiResponse<string>> GetHighestInvoiceNumber([Body] DateTime cutoffdate);

        [Get("/Tows/IccReport/{year}")]
        Task<ApiResponse<IccAnnualReportDto>> GetIccReportValues(int year);

        [Get("/Tows/LastDateAndShift/{locationId}")]
        Task<ApiResponse<LastDateAndShiftModel>> GetLastDateAndShift(int locationId);

        /// <summary>
        /// Invoice numbers arrive as strings, with separate commercial and regular routes, each
        /// keyed by location.
        /// </summary>
        [Get("/Tows/NextCommercialInvoice/{locationId}")]
        Task<ApiResponse<string>> GetNextCommercialInvoiceNumber(int locationId);

        [Get("/Tows/NextInvoice/{locationId}")]
        Task<ApiResponse<string>> GetNextInvoiceNumber(int locationId);

        /// <summary>
        /// towIds go out as repeated query keys, in the same form as the location filters.
        /// </summary>
        [Get("/Tows/OwnerAddresses")]
        Task<ApiResponse<List<VehicleOwnerInfoDto>>> GetOwnerAddresses([Query(CollectionFormat.Multi)] List<int> towIds);

        [Get("/Tows/PostedByDate")]
        Task<ApiResponse<List<ShiftReportModel>>> GetPostedByDate([Body] ShiftDateModel shiftDate);

        [Get("/Tows/PostedByDateAndShift")]
        Task<ApiResponse<List<ShiftReportModel>>> GetPostedByDateAndShift([Body] ShiftDateModel shiftDate);

        [Get("/Tows/Released")]
        Task<ApiResponse<List<TowListDto>>> GetReleased([Query(CollectionFormat.Multi)] List<int> locations, int count);

        [Get("/Tows/DriverDateRange/Splits")]
        Task<ApiResponse<List<TowByDriverModel>>> GetSplitsByDriverDateRange([Body] DriverDateRangeModel driverDateRange);

        [Get("/Tows/DriverDateRange/Spots")]
        Task<ApiResponse<List<TowByDriverModel>>> GetSpotsByDriverDateRange([Body] DriverDateRangeModel driverDateRange);

        [Get("/Tows/TotalsByAccount")]
        Task<ApiResponse<List<TowTotalByAccountDto>>> GetTotalsByAccount([Body] TowsByAccountSearchDto search);

        [Get("/Tows/DriverDateRange")]
        Task<ApiResponse<List<TowByDriverModel>>> GetTowsByDriverDateRange([Body] DriverDateRangeModel driverDateRange);

        [Get("/Tows/Unposted/{locationId}")]
        Task<ApiResponse<List<ShiftReportModel>>> GetUnposted(int locationId);

        /// <summary>
        /// PostTows sends a batch described by PostTowsModel in the body, while UnpostTow takes a
        /// single tow id in the path.
        /// </summary>
        [Put("/Tows/Post")]
        Task<ApiResponse<bool>> PostTows([Body] PostTowsModel postTowsModel);

        [Get("/Tows/SearchAdvanced")]
        Task<ApiResponse<List<TowListDto>>> Search([Body] TowSearchModel searchModel);

        [Get("/Tows/SearchByPlate")]
        Task<ApiResponse<List<TowListDto>>> SearchByPlate([Query(CollectionFormat.Multi)] List<int> locations, string searchTerm);

        /// <summary>
        /// The flag sits in the path next to the id, so each toggle is a PUT with no body.
        /// </summary>
        [Put("/Tows/{id}/HasPictures/{value}")]
        Task<ApiResponse<bool>> SetHasPictures(int id, bool value);

        [Put("/Tows/{id}/InvoicePrinted/{value}")]
        Task<ApiResponse<bool>> SetInvoicePrinted(int id, bool value);

        [Put("/Tows/Unpost/{id}")]
        Task<ApiResponse<bool>> UnpostTow(int id);

        [Put("/Tows")]
        Task<ApiResponse<bool>> Update([Body] TowCreateUpdateModel tow);

        [Put("/Tows/OwnerInfo")]
        Task<ApiResponse<bool>> UpdateOwnerInfo([Body] List<VehicleOwnerInfoDto> vehicleOwnerInfo);
    }
}
