/*
 * Gives the dispatch app async access to the tow endpoints of the "api" server through a Refit
 * proxy for ITowData built in the constructor. Each public method passes its arguments unchanged
 * to the matching proxy call, awaits it, and returns the payload unwrapped by ProcessResponse, so
 * HTTP status handling lives in that extension. HttpClient reports a timeout as a
 * TaskCanceledException when no cancellation token is supplied, as here. That exception is
 * replaced by an AppException with a fixed connection-timeout message, and other exceptions
 * propagate as thrown. Calls are independent and share only the proxy.
 */
using Common.Classes;
using Common.DTOs.Tow;
using Common.DTOs.VehicleProcessing;
using Dispatch.DataAccess;
using Dispatch.Exceptions;
using Dispatch.Extensions;
using Dispatch.Models;
using Dispatch.Models.Tow;
using Refit;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace Dispatch.Services
{
    public class TowRepository
    {
        public TowRepository(IHttpClientFactory httpClientFactory)
        {
            _httpClient = httpClientFactory.CreateClient("api");
            // RestService.For generates the ITowData implementation once, and every method reuses
            // it. Per-request settings therefore come only from the interface attributes or the
            // "api" client configuration.
            _towData = RestService.For<ITowData>(_httpClient);
        }

        private readonly HttpClient _httpClient;

        private readonly ITowData _towData;

        /// <summary>
        /// Create and CreateCommercial take the same model. They differ only in which proxy method,
        /// and so which endpoint, receives it, and both return the int produced by ProcessResponse.
        /// </summary>
        public async Task<int> Create(TowCreateUpdateModel tow)
        {
            try
            {
                var result = await _towData.Create(tow);
                return result.ProcessResponse();
            }
            catch (TaskCanceledException)
            {
                // Only the message is passed to AppException, so callers see the timeout text and
                // not the original cancellation exception or its stack.
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        public async Task<int> CreateCommercial(TowCreateUpdateModel tow)
        {
            try
            {
                var result = await _towData.CreateCommercial(tow);
                return result.ProcessResponse();
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        /// <summary>
        /// A timeout surfaces as AppException, never as a false result. The bool comes only from
        /// ProcessResponse on a completed call.
        /// </summary>
        public async Task<bool> Delete(int id)
        {
            try
            {
                var result = await _towData.Delete(id);
                return result.ProcessResponse();
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        /// <summary>
        /// The source id and the driver id travel together in one request, and the int result is
        /// returned as ProcessResponse yields it.
        /// </summary>
        public async Task<int> Duplicate(int id, int driverId)
        {
            try
            {
                var result = await _towData.Duplicate(id, driverId);
                return result.ProcessResponse();
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        /// <summary>
        /// Three Get overloads are told apart by their arguments. Locations plus status return a
        /// TowListDto list, a single id returns a TowDetailModel, and locations, status and a
        /// search term return a list capped by count.
        /// </summary>
        public async Task<List<TowListDto>> Get(List<int> locations, TowStatus towStatus)
        {
            try
            {
                var result = await _towData.Get(locations, towStatus);
                return result.ProcessResponse();
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        public async Task<TowDetailModel> Get(int id)
        {
            try
            {
                var result = await _towData.Get(id);
                return result.ProcessResponse();
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        /// <summary>
        /// count defaults to 50 and is forwarded as is. Get(locs, status, "abc") sends 50, while
        /// Get(locs, status, "abc", 10) sends 10. Nothing here checks the range, so zero or a
        /// negative value reaches the proxy unchanged.
        /// </summary>
        public async Task<List<TowListDto>> Get(List<int> locations, TowStatus towStatus, string searchTerm, int count = 50)
        {
            try
            {
                var result = await _towData.Get(locations, towStatus, searchTerm, count);
                return result.ProcessResponse();
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        /// <summary>
        /// The query object is handed to the proxy whole, and no field of it is validated in this
        /// method.
        /// </summary>
        public async Task<List<DispatchLogDto>> GetByDate(DispatchLogQueryDto dispatchLogQuery)
        {
            try
            {
                var result = await _towData.GetByDate(dispatchLogQuery);
                return result.ProcessResponse();
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        /// <summary>
        /// The search model goes out as one argument and comes back as full TowDetailModel entries,
        /// not the lighter TowListDto used by the list queries.
        /// </summary>
        public async Task<List<TowDetailModel>> GetByDateRange(TowBatchPdfSearchModel towBatchPdfSearchModel)
        {
            try
            {
                var result = await _towData.GetByDateRange(towBatchPdfSearchModel);
                return result.ProcessResponse();
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        /// <summary>
        /// Same pattern with a TowTotalSearchModel, returning one TowTotalModel per entry the
        /// server sends.
        /// </summary>
        public async Task<List<TowTotalModel>> GetByLocationDateRange(TowTotalSearchModel searchModel)
        {
            try
            {
                var result = await _towData.GetByLocationDateRange(searchModel);
                return result.ProcessResponse();
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        /// <summary>
        /// invoiceNumber is forwarded as given, and a null or empty string is not rejected here.
        /// </summary>
        public async Task<List<DriverTotal>> GetDriverTotals(string invoiceNumber)
        {
            try
            {
                var result = await _towData.GetDriverTotals(invoiceNumber);
                return result.ProcessResponse();
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        /// <summary>
        /// The DateTime, including any time part, is passed to Refit as is. Refit's settings and
        /// the interface attributes decide how it is written into the request.
        /// </summary>
        public async Task<string> GetHighestInvoiceNumber(DateTime date)
        {
            try
            {
                var result = await _towData.GetHighestInvoiceNumber(date);
                return result.ProcessResponse();
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        /// <summary>
        /// The year is forwarded without a range check.
        /// </summary>
        public async Task<IccAnnualReportDto> GetIccReportValues(int year)
        {
            try
            {
                var result = await _towData.GetIccReportValues(year);
                return result.ProcessResponse();
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        /// <summary>
        /// The location id is sent alone, and the combined date-and-shift answer comes back as one
        /// LastDateAndShiftModel.
        /// </summary>
        public async Task<LastDateAndShiftModel> GetLastDateAndShift(int locationId)
        {
            try
            {
                var result = await _towData.GetLastDateAndShift(locationId);
                return result.ProcessResponse();
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        /// <summary>
        /// GetNextCommercialInvoiceNumber and GetNextInvoiceNumber both take a location id and
        /// return a string. They differ only in which proxy method is awaited.
        /// </summary>
        public async Task<string> GetNextCommercialInvoiceNumber(int locationId)
        {
            try
            {
                var result = await _towData.GetNextCommercialInvoiceNumber(locationId);
                return result.ProcessResponse();
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        public async Task<string> GetNextInvoiceNumber(int locationId)
        {
            try
            {
                var result = await _towData.GetNextInvoiceNumber(locationId);
                return result.ProcessResponse();
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        /// <summary>
        /// The names differ across the layers: this method calls ITowData.GetOwnerAddresses with
        /// the tow ids. UpdateOwnerInfo further down sends the same VehicleOwnerInfoDto type back.
        /// </summary>
        public async Task<List<VehicleOwnerInfoDto>> GetOwnerInfo(List<int> towIds)
        {
            try
            {
                var result = await _towData.GetOwnerAddresses(towIds);
                return result.ProcessResponse();
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        /// <summary>
        /// GetPostedByDate and GetPostedByDateAndShift take the same ShiftDateModel and return the
        /// same list type. Only the proxy method, and so the endpoint, differs.
        /// </summary>
        public async Task<List<ShiftReportModel>> GetPostedByDate(ShiftDateModel shiftDate)
        {
            try
            {
                var result = await _towData.GetPostedByDate(shiftDate);
                return result.ProcessResponse();
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        public async Task<List<ShiftReportModel>> GetPostedByDateAndShift(ShiftDateModel shiftDate)
        {
            try
            {
                var result = await _towData.GetPostedByDateAndShift(shiftDate);
                return result.ProcessResponse();
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        /// <summary>
        /// count defaults to 100, so GetReleased(locations) sends 100. That one-argument call binds
        /// here, because the string overload below has no default for its second parameter.
        /// </summary>
        public async Task<List<TowListDto>> GetReleased(List<int> locations, int count = 100)
        {
            try
            {
                var result = await _towData.GetReleased(locations, count);
                return result.ProcessResponse();
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        /// <summary>
        /// This search-term overload calls the proxy's two-argument Get(locations, searchTerm), not
        /// a GetReleased method. The C# overloads here are distinguished only by int versus string
        /// in the second position.
        /// </summary>
        public async Task<List<TowListDto>> GetReleased(List<int> locations, string searchTerm)
        {
            try
            {
                var result = await _towData.Get(locations, searchTerm);
                return result.ProcessResponse();
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        /// <summary>
        /// GetSplitsByDriverDateRange, GetSpotsByDriverDateRange and GetTowsByDriverDateRange share
        /// the DriverDateRangeModel input and the TowByDriverModel output. Each hits its own proxy
        /// method.
        /// </summary>
        public async Task<List<TowByDriverModel>> GetSplitsByDriverDateRange(DriverDateRangeModel driverDateRange)
        {
            try
            {
                var result = await _towData.GetSplitsByDriverDateRange(driverDateRange);
                return result.ProcessResponse();
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        public async Task<List<TowByDriverModel>> GetSpotsByDriverDateRange(DriverDateRangeModel driverDateRange)
        {
            try
            {
                var result = await _towData.GetSpotsByDriverDateRange(driverDateRange);
                return result.ProcessResponse();
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        /// <summary>
        /// The search DTO is forwarded untouched, and each TowTotalByAccountDto in the result is
        /// returned as ProcessResponse yields it.
        /// </summary>
        public async Task<List<TowTotalByAccountDto>> GetTotalsByAccount(TowsByAccountSearchDto searchDto)
        {
            try
            {
                var result = await _towData.GetTotalsByAccount(searchDto);
                return result.ProcessResponse();
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        public async Task<List<TowByDriverModel>> GetTowsByDriverDateRange(DriverDateRangeModel driverDateRange)
        {
            try
            {
                var result = await _towData.GetTowsByDriverDateRange(driverDateRange);
                return result.ProcessResponse();
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        /// <summary>
        /// GetUnposted, PostTows and UnpostTow are separate requests with nothing in this class
        /// linking them, so any required order between them is left to the caller.
        /// </summary>
        public async Task<List<ShiftReportModel>> GetUnposted(int locationId)
        {
            try
            {
                var result = await _towData.GetUnposted(locationId);
                return result.ProcessResponse();
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        /// <summary>
        /// The whole PostTowsModel goes in one request, and the bool result is whatever
        /// ProcessResponse extracts.
        /// </summary>
        public async Task<bool> PostTows(PostTowsModel postTowsModel)
        {
            try
            {
                var result = await _towData.PostTows(postTowsModel);
                return result.ProcessResponse();
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        /// <summary>
        /// Search takes a full TowSearchModel, while SearchByPlate takes locations and a raw search
        /// string, and the two use different proxy methods.
        /// </summary>
        public async Task<List<TowListDto>> Search(TowSearchModel searchModel)
        {
            try
            {
                var result = await _towData.Search(searchModel);
                return result.ProcessResponse();
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        public async Task<List<TowListDto>> SearchByPlate(List<int> locations, string searchTerm)
        {
            try
            {
                var result = await _towData.SearchByPlate(locations, searchTerm);
                return result.ProcessResponse();
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }
        /// <summary>
        /// The flag is sent as an explicit value rather than toggled, so repeating the call with
        /// the same arguments sends the same request.
        /// </summary>
        public async Task<bool> SetHasPictures(int id, bool value)
        {
            try
            {
                var result = await _towData.SetHasPictures(id, value);
                return result.ProcessResponse();
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        /// <summary>
        /// Like SetHasPictures, this sends the desired value with the id, and a timeout raises
        /// AppException instead of returning false.
        /// </summary>
        public async Task<bool> SetInvoicePrinted(int id, bool value)
        {
            try
            {
                var result = await _towData.SetInvoicePrinted(id, value);
                return result.ProcessResponse();
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        /// <summary>
        /// Only the id is sent, and the bool comes from ProcessResponse.
        /// </summary>
        public async Task<bool> UnpostTow(int id)
        {
            try
            {
                var result = await _towData.UnpostTow(id);
                return result.ProcessResponse();
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        /// <summary>
        /// Update takes the same TowCreateUpdateModel as Create but returns a bool instead of an
        /// int.
        /// </summary>
        public async Task<bool> Update(TowCreateUpdateModel tow)
        {
            try
            {
                var result = await _towData.Update(tow);
                return result.ProcessResponse();
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        /// <summary>
        /// The entire list is sent in one request, and an empty list is forwarded as is.
        /// </summary>
        public async Task<bool> UpdateOwnerInfo(List<VehicleOwnerInfoDto> vehicleOwnerInfo)
        {
            try
            {
                var result = await _towData.UpdateOwnerInfo(vehicleOwnerInfo);
                return result.ProcessResponse();
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }
    }
}
