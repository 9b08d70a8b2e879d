/*
 * Turns each call on the tow data client into a Refit request: every method packs its arguments
 * into an object array in parameter order, asks the shared requestBuilder for the request function
 * that matches the method name and exact parameter type list, invokes that function with the
 * shared Client and the array, and casts the returned object to the task type the signature
 * promises. No method holds state of its own, and all of them depend on requestBuilder and Client
 * being set on this partial class before the first call. Several signatures appear twice, once as
 * an explicit ITowData member and once as a public method. A call through the interface reaches
 * the explicit one, a call on the class type reaches the public one, and both pass the same name
 * and type list. The returned task is not awaited here, so the caller awaits it and reads status
 * and content from the ApiResponse wrapper.
 */
using System;
using Common.Classes;
using Common.DTOs.Tow;
using Common.DTOs.VehicleProcessing;
using Dispatch.DataAccess;
using Dispatch.Models;
using Dispatch.Models.Tow;
using Refit.Implementation;

#pragma warning disable
namespace Refit.Implementation
{
    internal static partial class GeneratedDispatch
    {
        private partial class DispatchDataAccessITowData: global::Dispatch.DataAccess.ITowData
        {
            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<int>> global::Dispatch.DataAccess.ITowData.Create(global::Dispatch.Models.TowCreateUpdateModel tow)
            {
                // The array order must match the parameter list, since the request function reads
                // arguments by position; here the single model object is the only entry.
                var arguments = new object[] { tow };
                // BuildRestResultFuncForMethod hands back a function whose result is typed as
                // object, so this cast is what gives the caller a typed Task<ApiResponse<int>>; if
                // the function produced some other task type, the cast would throw
                // InvalidCastException at the call.
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<int>>) requestBuilder.BuildRestResultFuncForMethod(
                    "Create",
                    new global::System.Type[] { typeof(global::Dispatch.Models.TowCreateUpdateModel) }
                )(Client, arguments);
            }


            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<int>> global::Dispatch.DataAccess.ITowData.CreateCommercial(global::Dispatch.Models.TowCreateUpdateModel tow)
            {
                // Same shape as Create, but the name "CreateCommercial" selects a different
                // interface method, so the two build different requests even though their argument
                // arrays are identical.
                var arguments = new object[] { tow };
                // The type array holds one entry, TowCreateUpdateModel, matching the one-element
                // arguments array; keeping both arrays the same length and order is what lets the
                // lookup and the invocation line up.
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<int>>) requestBuilder.BuildRestResultFuncForMethod(
                    "CreateCommercial",
                    new global::System.Type[] { typeof(global::Dispatch.Models.TowCreateUpdateModel) }
                )(Client, arguments);
            }


            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>> global::Dispatch.DataAccess.ITowData.Delete(int id)
            {
                // The int id is boxed into the object array; value types such as int, bool,
                // DateTime and TowStatus all travel this way through every method in this class.
                var arguments = new object[] { id };
                // The result type is ApiResponse<bool>, so the caller gets the boolean content
                // together with the response status rather than a bare bool.
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>>) requestBuilder.BuildRestResultFuncForMethod(
                    "Delete",
                    new global::System.Type[] { typeof(int) }
                )(Client, arguments);
            }


            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<int>> global::Dispatch.DataAccess.ITowData.Duplicate(int id, int driverId)
            {
                // Two ints go in the order id then driverId; swapping them here would send each
                // value where the other belongs, and the type list [int, int] cannot catch the
                // swap because it matches by type only.
                var arguments = new object[] { id, driverId };
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<int>>) requestBuilder.BuildRestResultFuncForMethod(
                    "Duplicate",
                    new global::System.Type[] { typeof(int), typeof(int) }
                )(Client, arguments);
            }


            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.Tow.TowListDto>>> global::Dispatch.DataAccess.ITowData.Get(global::System.Collections.Generic.List<int> locations, global::Common.Classes.TowStatus towStatus)
            {
                // This is one of four Get overloads, so the name alone cannot pick the method; the
                // type list List<int>, TowStatus is what separates it from Get(List<int>, string),
                // which also has two parameters.
                var arguments = new object[] { locations, towStatus };
                // Example: Get(new List<int>{3, 7}, status) yields arguments [list, status] and
                // types [List<int>, TowStatus], and the lookup resolves to this overload only.
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.Tow.TowListDto>>>) requestBuilder.BuildRestResultFuncForMethod(
                    "Get",
                    new global::System.Type[] { typeof(global::System.Collections.Generic.List<int>), typeof(global::Common.Classes.TowStatus) }
                )(Client, arguments);
            }


            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Dispatch.Models.TowDetailModel>> global::Dispatch.DataAccess.ITowData.Get(int id)
            {
                // With a single int parameter, the type list [int] distinguishes this Get from the
                // three list-based overloads, and its result is one TowDetailModel instead of a
                // list.
                var arguments = new object[] { id };
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Dispatch.Models.TowDetailModel>>) requestBuilder.BuildRestResultFuncForMethod(
                    "Get",
                    new global::System.Type[] { typeof(int) }
                )(Client, arguments);
            }


            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.Tow.TowListDto>>> global::Dispatch.DataAccess.ITowData.Get(global::System.Collections.Generic.List<int> locations, global::Common.Classes.TowStatus towStatus, string searchTerm, int count)
            {
                // Four arguments go in the order locations, towStatus, searchTerm, count, matching
                // the four-entry type list below; a null searchTerm still occupies its slot in the
                // array, so positions never shift.
                var arguments = new object[] { locations, towStatus, searchTerm, count };
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.Tow.TowListDto>>>) requestBuilder.BuildRestResultFuncForMethod(
                    "Get",
                    new global::System.Type[] { typeof(global::System.Collections.Generic.List<int>), typeof(global::Common.Classes.TowStatus), typeof(string), typeof(int) }
                )(Client, arguments);
            }


            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.Tow.TowListDto>>> global::Dispatch.DataAccess.ITowData.Get(global::System.Collections.Generic.List<int> locations, string searchTerm)
            {
                // Example: Get(new List<int>{3, 7}, "AB1") packs [list, "AB1"] and looks up "Get"
                // with [List<int>, string], so it lands here and not on the TowStatus overload.
                var arguments = new object[] { locations, searchTerm };
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.Tow.TowListDto>>>) requestBuilder.BuildRestResultFuncForMethod(
                    "Get",
                    new global::System.Type[] { typeof(global::System.Collections.Generic.List<int>), typeof(string) }
                )(Client, arguments);
            }


            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.Tow.DispatchLogDto>>> global::Dispatch.DataAccess.ITowData.GetByDate(global::Common.DTOs.Tow.DispatchLogQueryDto dispatchLogQuery)
            {
                // The query travels as one object, so adding a field to DispatchLogQueryDto needs
                // no change here, while adding a parameter to the interface method needs the
                // arguments array and the type list updated together.
                var arguments = new object[] { dispatchLogQuery };
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.Tow.DispatchLogDto>>>) requestBuilder.BuildRestResultFuncForMethod(
                    "GetByDate",
                    new global::System.Type[] { typeof(global::Common.DTOs.Tow.DispatchLogQueryDto) }
                )(Client, arguments);
            }


            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.TowDetailModel>>> global::Dispatch.DataAccess.ITowData.GetByDateRange(global::Dispatch.Models.Tow.TowBatchPdfSearchModel towBatchPdfSearchModel)
            {
                // TowBatchPdfSearchModel is the only argument; the result is a list of
                // TowDetailModel, the same type the single-id Get returns one of.
                var arguments = new object[] { towBatchPdfSearchModel };
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.TowDetailModel>>>) requestBuilder.BuildRestResultFuncForMethod(
                    "GetByDateRange",
                    new global::System.Type[] { typeof(global::Dispatch.Models.Tow.TowBatchPdfSearchModel) }
                )(Client, arguments);
            }


            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.Tow.TowTotalModel>>> global::Dispatch.DataAccess.ITowData.GetByLocationDateRange(global::Dispatch.Models.Tow.TowTotalSearchModel searchModel)
            {
                // The lookup key is the pair "GetByLocationDateRange" plus [TowTotalSearchModel];
                // renaming the interface method without changing this string would leave the
                // lookup with no matching method.
                var arguments = new object[] { searchModel };
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.Tow.TowTotalModel>>>) requestBuilder.BuildRestResultFuncForMethod(
                    "GetByLocationDateRange",
                    new global::System.Type[] { typeof(global::Dispatch.Models.Tow.TowTotalSearchModel) }
                )(Client, arguments);
            }


            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.Tow.DriverTotal>>> global::Dispatch.DataAccess.ITowData.GetDriverTotals(string invoiceNumber)
            {
                // The invoice number is a string, so a null value is stored as null in the array
                // while the type list still reads string, which keeps the lookup itself
                // unaffected.
                var arguments = new object[] { invoiceNumber };
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.Tow.DriverTotal>>>) requestBuilder.BuildRestResultFuncForMethod(
                    "GetDriverTotals",
                    new global::System.Type[] { typeof(string) }
                )(Client, arguments);
            }


            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<string>> global::Dispatch.DataAccess.ITowData.GetHighestInvoiceNumber(global::System.DateTime cutoffdate)
            {
                // DateTime is a value type and is boxed here, so the request function receives a
                // copy of the cutoff date taken at the moment of the call.
                var arguments = new object[] { cutoffdate };
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<string>>) requestBuilder.BuildRestResultFuncForMethod(
                    "GetHighestInvoiceNumber",
                    new global::System.Type[] { typeof(global::System.DateTime) }
                )(Client, arguments);
            }


            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Common.DTOs.Tow.IccAnnualReportDto>> global::Dispatch.DataAccess.ITowData.GetIccReportValues(int year)
            {
                // The year is passed as is; nothing here checks its range, so any int, including
                // zero or a negative value, reaches the request function unchanged.
                var arguments = new object[] { year };
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Common.DTOs.Tow.IccAnnualReportDto>>) requestBuilder.BuildRestResultFuncForMethod(
                    "GetIccReportValues",
                    new global::System.Type[] { typeof(int) }
                )(Client, arguments);
            }


            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Dispatch.Models.LastDateAndShiftModel>> global::Dispatch.DataAccess.ITowData.GetLastDateAndShift(int locationId)
            {
                // locationId is the only argument, and the result wraps a single
                // LastDateAndShiftModel rather than a list.
                var arguments = new object[] { locationId };
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Dispatch.Models.LastDateAndShiftModel>>) requestBuilder.BuildRestResultFuncForMethod(
                    "GetLastDateAndShift",
                    new global::System.Type[] { typeof(int) }
                )(Client, arguments);
            }


            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<string>> global::Dispatch.DataAccess.ITowData.GetNextCommercialInvoiceNumber(int locationId)
            {
                // Returns ApiResponse<string>: the invoice number arrives as text, so any numeric
                // handling is left to the caller.
                var arguments = new object[] { locationId };
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<string>>) requestBuilder.BuildRestResultFuncForMethod(
                    "GetNextCommercialInvoiceNumber",
                    new global::System.Type[] { typeof(int) }
                )(Client, arguments);
            }


            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<string>> global::Dispatch.DataAccess.ITowData.GetNextInvoiceNumber(int locationId)
            {
                // Identical argument and type arrays to GetNextCommercialInvoiceNumber; only the
                // method name string decides which of the two requests is built.
                var arguments = new object[] { locationId };
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<string>>) requestBuilder.BuildRestResultFuncForMethod(
                    "GetNextInvoiceNumber",
                    new global::System.Type[] { typeof(int) }
                )(Client, arguments);
            }


            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.VehicleProcessing.VehicleOwnerInfoDto>>> global::Dispatch.DataAccess.ITowData.GetOwnerAddresses(global::System.Collections.Generic.List<int> towIds)
            {
                // The list of tow ids goes as one array entry; an empty list is still a valid
                // entry here and is handed on unchanged.
                var arguments = new object[] { towIds };
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.VehicleProcessing.VehicleOwnerInfoDto>>>) requestBuilder.BuildRestResultFuncForMethod(
                    "GetOwnerAddresses",
                    new global::System.Type[] { typeof(global::System.Collections.Generic.List<int>) }
                )(Client, arguments);
            }


            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.ShiftReportModel>>> global::Dispatch.DataAccess.ITowData.GetPostedByDate(global::Dispatch.Models.Tow.ShiftDateModel shiftDate)
            {
                // Explicit ITowData version of GetPostedByDate; the public method of the same name
                // further down builds the same lookup with the same ShiftDateModel argument.
                var arguments = new object[] { shiftDate };
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.ShiftReportModel>>>) requestBuilder.BuildRestResultFuncForMethod(
                    "GetPostedByDate",
                    new global::System.Type[] { typeof(global::Dispatch.Models.Tow.ShiftDateModel) }
                )(Client, arguments);
            }


            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.Tow.TowListDto>>> Get(global::System.Collections.Generic.List<int> locations, global::Common.Classes.TowStatus towStatus)
            {
                // Reached only when the caller holds the class type, because calls through
                // ITowData bind to the explicit Get(List<int>, TowStatus) above; both produce the
                // same arguments and type list.
                var arguments = new object[] { locations, towStatus };
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.Tow.TowListDto>>>) requestBuilder.BuildRestResultFuncForMethod(
                    "Get",
                    new global::System.Type[] { typeof(global::System.Collections.Generic.List<int>), typeof(global::Common.Classes.TowStatus) }
                )(Client, arguments);
            }


            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Dispatch.Models.TowDetailModel>> Get(int id)
            {
                // Same lookup as the explicit Get(int), name "Get" and types [int]; the two must
                // be kept in step, since changing one leaves the other building the old request.
                var arguments = new object[] { id };
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Dispatch.Models.TowDetailModel>>) requestBuilder.BuildRestResultFuncForMethod(
                    "Get",
                    new global::System.Type[] { typeof(int) }
                )(Client, arguments);
            }


            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.Tow.TowListDto>>> Get(global::System.Collections.Generic.List<int> locations, global::Common.Classes.TowStatus towStatus, string searchTerm, int count)
            {
                // Four-argument Get; count is boxed like every int, and its place as the last
                // entry must match the int at the end of the type list.
                var arguments = new object[] { locations, towStatus, searchTerm, count };
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.Tow.TowListDto>>>) requestBuilder.BuildRestResultFuncForMethod(
                    "Get",
                    new global::System.Type[] { typeof(global::System.Collections.Generic.List<int>), typeof(global::Common.Classes.TowStatus), typeof(string), typeof(int) }
                )(Client, arguments);
            }


            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.Tow.TowListDto>>> Get(global::System.Collections.Generic.List<int> locations, string searchTerm)
            {
                // Mirror of the explicit Get(List<int>, string); the string type in the second
                // slot is what keeps this from resolving to the TowStatus overload.
                var arguments = new object[] { locations, searchTerm };
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.Tow.TowListDto>>>) requestBuilder.BuildRestResultFuncForMethod(
                    "Get",
                    new global::System.Type[] { typeof(global::System.Collections.Generic.List<int>), typeof(string) }
                )(Client, arguments);
            }


            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.Tow.DispatchLogDto>>> GetByDate(global::Common.DTOs.Tow.DispatchLogQueryDto dispatchLogQuery)
            {
                // Public counterpart of the explicit GetByDate; the DispatchLogQueryDto is
                // forwarded as the single argument.
                var arguments = new object[] { dispatchLogQuery };
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.Tow.DispatchLogDto>>>) requestBuilder.BuildRestResultFuncForMethod(
                    "GetByDate",
                    new global::System.Type[] { typeof(global::Common.DTOs.Tow.DispatchLogQueryDto) }
                )(Client, arguments);
            }


            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.TowDetailModel>>> GetByDateRange(global::Dispatch.Models.Tow.TowBatchPdfSearchModel towBatchPdfSearchModel)
            {
                // Forwards the TowBatchPdfSearchModel unchanged; the caller gets a list of
                // TowDetailModel wrapped in ApiResponse.
                var arguments = new object[] { towBatchPdfSearchModel };
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.TowDetailModel>>>) requestBuilder.BuildRestResultFuncForMethod(
                    "GetByDateRange",
                    new global::System.Type[] { typeof(global::Dispatch.Models.Tow.TowBatchPdfSearchModel) }
                )(Client, arguments);
            }


            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.Tow.TowTotalModel>>> GetByLocationDateRange(global::Dispatch.Models.Tow.TowTotalSearchModel searchModel)
            {
                // Public counterpart of GetByLocationDateRange; the type list
                // [TowTotalSearchModel] must stay identical to the explicit version so both select
                // the same interface method.
                var arguments = new object[] { searchModel };
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.Tow.TowTotalModel>>>) requestBuilder.BuildRestResultFuncForMethod(
                    "GetByLocationDateRange",
                    new global::System.Type[] { typeof(global::Dispatch.Models.Tow.TowTotalSearchModel) }
                )(Client, arguments);
            }


            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.Tow.DriverTotal>>> GetDriverTotals(string invoiceNumber)
            {
                // Forwards invoiceNumber as the only entry; the result is a list of DriverTotal.
                var arguments = new object[] { invoiceNumber };
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.Tow.DriverTotal>>>) requestBuilder.BuildRestResultFuncForMethod(
                    "GetDriverTotals",
                    new global::System.Type[] { typeof(string) }
                )(Client, arguments);
            }


            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<string>> GetHighestInvoiceNumber(global::System.DateTime cutoffdate)
            {
                // The DateTime argument is boxed into the array, and the result comes back as text
                // inside ApiResponse<string>.
                var arguments = new object[] { cutoffdate };
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<string>>) requestBuilder.BuildRestResultFuncForMethod(
                    "GetHighestInvoiceNumber",
                    new global::System.Type[] { typeof(global::System.DateTime) }
                )(Client, arguments);
            }


            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Common.DTOs.Tow.IccAnnualReportDto>> GetIccReportValues(int year)
            {
                // Public counterpart of GetIccReportValues; the int year goes through as is and
                // the result is one IccAnnualReportDto.
                var arguments = new object[] { year };
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Common.DTOs.Tow.IccAnnualReportDto>>) requestBuilder.BuildRestResultFuncForMethod(
                    "GetIccReportValues",
                    new global::System.Type[] { typeof(int) }
                )(Client, arguments);
            }


            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Dispatch.Models.LastDateAndShiftModel>> GetLastDateAndShift(int locationId)
            {
                // Public counterpart of GetLastDateAndShift, using the same [int] type list and
                // the same single-model result.
                var arguments = new object[] { locationId };
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Dispatch.Models.LastDateAndShiftModel>>) requestBuilder.BuildRestResultFuncForMethod(
                    "GetLastDateAndShift",
                    new global::System.Type[] { typeof(int) }
                )(Client, arguments);
            }


            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<string>> GetNextCommercialInvoiceNumber(int locationId)
            {
                // Public counterpart whose name "GetNextCommercialInvoiceNumber" is the only thing
                // separating it from GetNextInvoiceNumber below.
                var arguments = new object[] { locationId };
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<string>>) requestBuilder.BuildRestResultFuncForMethod(
                    "GetNextCommercialInvoiceNumber",
                    new global::System.Type[] { typeof(int) }
                )(Client, arguments);
            }


            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<string>> GetNextInvoiceNumber(int locationId)
            {
                // Public counterpart of GetNextInvoiceNumber, with the same single int argument
                // and string result.
                var arguments = new object[] { locationId };
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<string>>) requestBuilder.BuildRestResultFuncForMethod(
                    "GetNextInvoiceNumber",
                    new global::System.Type[] { typeof(int) }
                )(Client, arguments);
            }


            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.VehicleProcessing.VehicleOwnerInfoDto>>> GetOwnerAddresses(global::System.Collections.Generic.List<int> towIds)
            {
                // Forwards the towIds list; the result is a list of VehicleOwnerInfoDto, the same
                // type UpdateOwnerInfo further down accepts as its list argument.
                var arguments = new object[] { towIds };
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.VehicleProcessing.VehicleOwnerInfoDto>>>) requestBuilder.BuildRestResultFuncForMethod(
                    "GetOwnerAddresses",
                    new global::System.Type[] { typeof(global::System.Collections.Generic.List<int>) }
                )(Client, arguments);
            }


            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.ShiftReportModel>>> GetPostedByDate(global::Dispatch.Models.Tow.ShiftDateModel shiftDate)
            {
                // Public counterpart of GetPostedByDate, taking a ShiftDateModel and returning a
                // list of ShiftReportModel.
                var arguments = new object[] { shiftDate };
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.ShiftReportModel>>>) requestBuilder.BuildRestResultFuncForMethod(
                    "GetPostedByDate",
                    new global::System.Type[] { typeof(global::Dispatch.Models.Tow.ShiftDateModel) }
                )(Client, arguments);
            }


            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.ShiftReportModel>>> GetPostedByDateAndShift(global::Dispatch.Models.Tow.ShiftDateModel shiftDate)
            {
                // Takes the same ShiftDateModel and returns the same result type as
                // GetPostedByDate; only the name "GetPostedByDateAndShift" makes the lookup pick a
                // different interface method.
                var arguments = new object[] { shiftDate };
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.ShiftReportModel>>>) requestBuilder.BuildRestResultFuncForMethod(
                    "GetPostedByDateAndShift",
                    new global::System.Type[] { typeof(global::Dispatch.Models.Tow.ShiftDateModel) }
                )(Client, arguments);
            }


            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.Tow.TowListDto>>> GetReleased(global::System.Collections.Generic.List<int> locations, int count)
            {
                // The locations list comes first and count second, matching the type list
                // [List<int>, int]; the request function reads the array by position.
                var arguments = new object[] { locations, count };
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.Tow.TowListDto>>>) requestBuilder.BuildRestResultFuncForMethod(
                    "GetReleased",
                    new global::System.Type[] { typeof(global::System.Collections.Generic.List<int>), typeof(int) }
                )(Client, arguments);
            }


            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.TowByDriverModel>>> GetSplitsByDriverDateRange(global::Dispatch.Models.DriverDateRangeModel driverDateRange)
            {
                // DriverDateRangeModel is forwarded as one argument; GetSpotsByDriverDateRange and
                // GetTowsByDriverDateRange below take the same type and return the same
                // TowByDriverModel list.
                var arguments = new object[] { driverDateRange };
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.TowByDriverModel>>>) requestBuilder.BuildRestResultFuncForMethod(
                    "GetSplitsByDriverDateRange",
                    new global::System.Type[] { typeof(global::Dispatch.Models.DriverDateRangeModel) }
                )(Client, arguments);
            }


            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.TowByDriverModel>>> GetSpotsByDriverDateRange(global::Dispatch.Models.DriverDateRangeModel driverDateRange)
            {
                // Same argument and result types as GetSplitsByDriverDateRange, so the name string
                // alone selects the request.
                var arguments = new object[] { driverDateRange };
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.TowByDriverModel>>>) requestBuilder.BuildRestResultFuncForMethod(
                    "GetSpotsByDriverDateRange",
                    new global::System.Type[] { typeof(global::Dispatch.Models.DriverDateRangeModel) }
                )(Client, arguments);
            }


            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.Tow.TowTotalByAccountDto>>> GetTotalsByAccount(global::Common.DTOs.Tow.TowsByAccountSearchDto search)
            {
                // The TowsByAccountSearchDto is the single argument, and the result is a list of
                // TowTotalByAccountDto.
                var arguments = new object[] { search };
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.Tow.TowTotalByAccountDto>>>) requestBuilder.BuildRestResultFuncForMethod(
                    "GetTotalsByAccount",
                    new global::System.Type[] { typeof(global::Common.DTOs.Tow.TowsByAccountSearchDto) }
                )(Client, arguments);
            }


            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.TowByDriverModel>>> GetTowsByDriverDateRange(global::Dispatch.Models.DriverDateRangeModel driverDateRange)
            {
                // Third of the DriverDateRangeModel methods; as with the other two, a typo in this
                // name string would not be caught by the compiler, because the name is checked
                // only when the lookup runs.
                var arguments = new object[] { driverDateRange };
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.TowByDriverModel>>>) requestBuilder.BuildRestResultFuncForMethod(
                    "GetTowsByDriverDateRange",
                    new global::System.Type[] { typeof(global::Dispatch.Models.DriverDateRangeModel) }
                )(Client, arguments);
            }


            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.ShiftReportModel>>> GetUnposted(int locationId)
            {
                // One int argument and a list of ShiftReportModel back, the same result type as
                // the posted-by-date methods.
                var arguments = new object[] { locationId };
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.ShiftReportModel>>>) requestBuilder.BuildRestResultFuncForMethod(
                    "GetUnposted",
                    new global::System.Type[] { typeof(int) }
                )(Client, arguments);
            }


            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>> PostTows(global::Dispatch.Models.Tow.PostTowsModel postTowsModel)
            {
                // The PostTowsModel is the single argument, and the result is ApiResponse<bool>,
                // so the caller gets both the response status and the returned bool.
                var arguments = new object[] { postTowsModel };
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>>) requestBuilder.BuildRestResultFuncForMethod(
                    "PostTows",
                    new global::System.Type[] { typeof(global::Dispatch.Models.Tow.PostTowsModel) }
                )(Client, arguments);
            }


            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.Tow.TowListDto>>> Search(global::Dispatch.Models.Tow.TowSearchModel searchModel)
            {
                // The whole TowSearchModel goes as one argument, so adding fields to that model
                // needs no change in this method.
                var arguments = new object[] { searchModel };
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.Tow.TowListDto>>>) requestBuilder.BuildRestResultFuncForMethod(
                    "Search",
                    new global::System.Type[] { typeof(global::Dispatch.Models.Tow.TowSearchModel) }
                )(Client, arguments);
            }


            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.Tow.TowListDto>>> SearchByPlate(global::System.Collections.Generic.List<int> locations, string searchTerm)
            {
                // Same argument types as Get(List<int>, string), so the name "SearchByPlate" is
                // what keeps the lookup from landing on that Get overload.
                var arguments = new object[] { locations, searchTerm };
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.Tow.TowListDto>>>) requestBuilder.BuildRestResultFuncForMethod(
                    "SearchByPlate",
                    new global::System.Type[] { typeof(global::System.Collections.Generic.List<int>), typeof(string) }
                )(Client, arguments);
            }


            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>> SetHasPictures(int id, bool value)
            {
                // id and the bool value go in that order, matching [int, bool]; the bool is boxed
                // like any other value type.
                var arguments = new object[] { id, value };
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>>) requestBuilder.BuildRestResultFuncForMethod(
                    "SetHasPictures",
                    new global::System.Type[] { typeof(int), typeof(bool) }
                )(Client, arguments);
            }


            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>> SetInvoicePrinted(int id, bool value)
            {
                // Same argument shape as SetHasPictures; only the name "SetInvoicePrinted"
                // separates the two requests.
                var arguments = new object[] { id, value };
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>>) requestBuilder.BuildRestResultFuncForMethod(
                    "SetInvoicePrinted",
                    new global::System.Type[] { typeof(int), typeof(bool) }
                )(Client, arguments);
            }


            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>> UnpostTow(int id)
            {
                // The single int id is boxed and forwarded, and the result is ApiResponse<bool>.
                var arguments = new object[] { id };
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>>) requestBuilder.BuildRestResultFuncForMethod(
                    "UnpostTow",
                    new global::System.Type[] { typeof(int) }
                )(Client, arguments);
            }


            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>> Update(global::Dispatch.Models.TowCreateUpdateModel tow)
            {
                // Takes the same TowCreateUpdateModel as Create, but the result is
                // ApiResponse<bool> instead of the int that Create returns.
                var arguments = new object[] { tow };
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>>) requestBuilder.BuildRestResultFuncForMethod(
                    "Update",
                    new global::System.Type[] { typeof(global::Dispatch.Models.TowCreateUpdateModel) }
                )(Client, arguments);
            }


            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>> UpdateOwnerInfo(global::System.Collections.Generic.List<global::Common.DTOs.VehicleProcessing.VehicleOwnerInfoDto> vehicleOwnerInfo)
            {
                // The whole list of VehicleOwnerInfoDto travels as one array entry, not spread
                // into separate arguments, so the type list holds one List type and the arguments
                // array has length one.
                var arguments = new object[] { vehicleOwnerInfo };
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>>) requestBuilder.BuildRestResultFuncForMethod(
                    "UpdateOwnerInfo",
                    new global::System.Type[] { typeof(global::System.Collections.Generic.List<global::Common.DTOs.VehicleProcessing.VehicleOwnerInfoDto>) }
                )(Client, arguments);
            }
        }
    }
}
#pragma warning restore
