#pragma warning disable
namespace Refit.Implementation
{
    internal static partial class GeneratedDispatch
    {
        /// <inheritdoc />
        private partial class DispatchDataAccessITowData
            : global::Dispatch.DataAccess.ITowData
        {
            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.ShiftReportModel>>> global::Dispatch.DataAccess.ITowData.GetPostedByDateAndShift(global::Dispatch.Models.Tow.ShiftDateModel shiftDate)
            {
                // Refit matches the elements of this array to the interface member's parameters by
                // position, so the order here must follow the signature exactly. The single
                // shiftDate model goes to wherever that member's Refit attributes place it.
                var arguments = new object[] { shiftDate };
                // BuildRestResultFuncForMethod finds the ITowData member by name and
                // parameter-type list and returns a Func<HttpClient, object[], object> that sends
                // the request; the same line invokes it with Client and arguments. The func's
                // result is typed object, so the cast turns it back into the member's Task type;
                // if the interface's return type changed and this cast did not, the cast would
                // throw InvalidCastException. The trailing ! only quiets the nullable analysis and
                // does nothing at runtime.
                return 
                    (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.ShiftReportModel>>>)requestBuilder.BuildRestResultFuncForMethod(
                     nameof(global::Dispatch.DataAccess.ITowData.GetPostedByDateAndShift),
                     new global::System.Type[] { typeof(global::Dispatch.Models.Tow.ShiftDateModel) }
                      )(Client, arguments)!;
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.Tow.TowListDto>>> global::Dispatch.DataAccess.ITowData.GetReleased(global::System.Collections.Generic.List<int> locations, int count)
            {
                // Example: GetReleased(new List<int> { 3, 7 }, 25) gives an array whose first
                // element is that list reference and whose second is 25 boxed as an object.
                var arguments = new object[] { locations, count };
                // The Type[] lists the declared parameter types, List<int> then int, in signature
                // order. Refit uses these with the name to pick the member, so they must follow
                // any change to the signature.
                return 
                    (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.Tow.TowListDto>>>)requestBuilder.BuildRestResultFuncForMethod(
                     nameof(global::Dispatch.DataAccess.ITowData.GetReleased),
                     new global::System.Type[] { typeof(global::System.Collections.Generic.List<int>), typeof(int) }
                      )(Client, arguments)!;
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.TowByDriverModel>>> global::Dispatch.DataAccess.ITowData.GetSplitsByDriverDateRange(global::Dispatch.Models.DriverDateRangeModel driverDateRange)
            {
                // The single range model is the only argument. It goes to whatever part of the
                // request the GetSplitsByDriverDateRange attributes specify.
                var arguments = new object[] { driverDateRange };
                // This member has the same parameter type and result type as
                // GetSpotsByDriverDateRange and GetTowsByDriverDateRange, so only the nameof value
                // decides which endpoint is called. Because the result is an ApiResponse, Refit
                // reports an HTTP error status through the returned response instead of throwing,
                // so callers must check its status before using Content.
                return 
                    (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.TowByDriverModel>>>)requestBuilder.BuildRestResultFuncForMethod(
                     nameof(global::Dispatch.DataAccess.ITowData.GetSplitsByDriverDateRange),
                     new global::System.Type[] { typeof(global::Dispatch.Models.DriverDateRangeModel) }
                      )(Client, arguments)!;
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.TowByDriverModel>>> global::Dispatch.DataAccess.ITowData.GetSpotsByDriverDateRange(global::Dispatch.Models.DriverDateRangeModel driverDateRange)
            {
                // Same one-element shape as the other driver-date-range queries: the model
                // reference is stored as is.
                var arguments = new object[] { driverDateRange };
                // The nameof here is the only thing that separates this call from the splits and
                // tows variants. Naming the wrong member would still compile and still cast, but
                // it would send the other request.
                return 
                    (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.TowByDriverModel>>>)requestBuilder.BuildRestResultFuncForMethod(
                     nameof(global::Dispatch.DataAccess.ITowData.GetSpotsByDriverDateRange),
                     new global::System.Type[] { typeof(global::Dispatch.Models.DriverDateRangeModel) }
                      )(Client, arguments)!;
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.Tow.TowTotalByAccountDto>>> global::Dispatch.DataAccess.ITowData.GetTotalsByAccount(global::Common.DTOs.Tow.TowsByAccountSearchDto search)
            {
                // The search DTO is the only argument, so every filter for the per-account totals
                // travels inside that one object.
                var arguments = new object[] { search };
                // The cast must match List<TowTotalByAccountDto> exactly, because Task<T> is not
                // covariant; a Task of a base or derived list type would fail the cast.
                return 
                    (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.Tow.TowTotalByAccountDto>>>)requestBuilder.BuildRestResultFuncForMethod(
                     nameof(global::Dispatch.DataAccess.ITowData.GetTotalsByAccount),
                     new global::System.Type[] { typeof(global::Common.DTOs.Tow.TowsByAccountSearchDto) }
                      )(Client, arguments)!;
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.TowByDriverModel>>> global::Dispatch.DataAccess.ITowData.GetTowsByDriverDateRange(global::Dispatch.Models.DriverDateRangeModel driverDateRange)
            {
                // The third of the driver-date-range queries; its array is built the same way as
                // the splits and spots arrays.
                var arguments = new object[] { driverDateRange };
                // It shares the parameter type and result type with its two siblings, so only the
                // nameof argument routes the call to GetTowsByDriverDateRange.
                return 
                    (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.TowByDriverModel>>>)requestBuilder.BuildRestResultFuncForMethod(
                     nameof(global::Dispatch.DataAccess.ITowData.GetTowsByDriverDateRange),
                     new global::System.Type[] { typeof(global::Dispatch.Models.DriverDateRangeModel) }
                      )(Client, arguments)!;
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.ShiftReportModel>>> global::Dispatch.DataAccess.ITowData.GetUnposted(int locationId)
            {
                // Example: GetUnposted(4) stores 4 boxed as an object, because a value-type
                // parameter must be boxed to go into an object array.
                var arguments = new object[] { locationId };
                // The lookup uses typeof(int), the declared type, so the member found is the int
                // overload whatever value is passed.
                return 
                    (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.ShiftReportModel>>>)requestBuilder.BuildRestResultFuncForMethod(
                     nameof(global::Dispatch.DataAccess.ITowData.GetUnposted),
                     new global::System.Type[] { typeof(int) }
                      )(Client, arguments)!;
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>> global::Dispatch.DataAccess.ITowData.PostTows(global::Dispatch.Models.Tow.PostTowsModel postTowsModel)
            {
                // The posting model is passed as one reference; this method does nothing to it
                // before the request is built.
                var arguments = new object[] { postTowsModel };
                // The response content is read as bool, and the ApiResponse wrapper lets callers
                // tell a false content value apart from a failed HTTP status.
                return 
                    (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>>)requestBuilder.BuildRestResultFuncForMethod(
                     nameof(global::Dispatch.DataAccess.ITowData.PostTows),
                     new global::System.Type[] { typeof(global::Dispatch.Models.Tow.PostTowsModel) }
                      )(Client, arguments)!;
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.Tow.TowListDto>>> global::Dispatch.DataAccess.ITowData.Search(global::Dispatch.Models.Tow.TowSearchModel searchModel)
            {
                // TowSearchModel carries all the search criteria as one argument, in contrast to
                // SearchByPlate, which takes its two inputs separately.
                var arguments = new object[] { searchModel };
                // It returns the same List<TowListDto> shape as GetReleased and SearchByPlate, so
                // callers can handle all three results with the same code.
                return 
                    (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.Tow.TowListDto>>>)requestBuilder.BuildRestResultFuncForMethod(
                     nameof(global::Dispatch.DataAccess.ITowData.Search),
                     new global::System.Type[] { typeof(global::Dispatch.Models.Tow.TowSearchModel) }
                      )(Client, arguments)!;
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.Tow.TowListDto>>> global::Dispatch.DataAccess.ITowData.SearchByPlate(global::System.Collections.Generic.List<int> locations, string searchTerm)
            {
                // A null searchTerm goes into the array as a null element; building the object
                // array does not reject it. What the request then does with it is left to Refit
                // and the member's attributes.
                var arguments = new object[] { locations, searchTerm };
                // Like GetReleased, this member takes List<int> first. Its second type is string
                // rather than int, and its name is different, so the two never resolve to the same
                // member.
                return 
                    (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.Tow.TowListDto>>>)requestBuilder.BuildRestResultFuncForMethod(
                     nameof(global::Dispatch.DataAccess.ITowData.SearchByPlate),
                     new global::System.Type[] { typeof(global::System.Collections.Generic.List<int>), typeof(string) }
                      )(Client, arguments)!;
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>> global::Dispatch.DataAccess.ITowData.SetHasPictures(int id, bool value)
            {
                // Example: SetHasPictures(12, true) gives { 12, true }, with both values boxed;
                // the id comes first because the signature lists it first.
                var arguments = new object[] { id, value };
                // The types passed are int then bool. Swapping them here without swapping them in
                // the signature would break the member lookup.
                return 
                    (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>>)requestBuilder.BuildRestResultFuncForMethod(
                     nameof(global::Dispatch.DataAccess.ITowData.SetHasPictures),
                     new global::System.Type[] { typeof(int), typeof(bool) }
                      )(Client, arguments)!;
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>> global::Dispatch.DataAccess.ITowData.SetInvoicePrinted(int id, bool value)
            {
                // Same shape as SetHasPictures: an id plus a flag, both boxed in declaration
                // order.
                var arguments = new object[] { id, value };
                // Because the parameter lists and result types are the same, only the nameof value
                // sets this apart from SetHasPictures.
                return 
                    (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>>)requestBuilder.BuildRestResultFuncForMethod(
                     nameof(global::Dispatch.DataAccess.ITowData.SetInvoicePrinted),
                     new global::System.Type[] { typeof(int), typeof(bool) }
                      )(Client, arguments)!;
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>> global::Dispatch.DataAccess.ITowData.UnpostTow(int id)
            {
                // Only the id is sent; a caller that needs to know whether the unpost happened
                // reads the bool in the returned response.
                var arguments = new object[] { id };
                // The member is looked up by name and typeof(int), then called with Client; the
                // request is not sent until the returned func runs on this same line.
                return 
                    (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>>)requestBuilder.BuildRestResultFuncForMethod(
                     nameof(global::Dispatch.DataAccess.ITowData.UnpostTow),
                     new global::System.Type[] { typeof(int) }
                      )(Client, arguments)!;
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>> global::Dispatch.DataAccess.ITowData.Update(global::Dispatch.Models.TowCreateUpdateModel tow)
            {
                // The create/update model is passed whole; this method copies nothing out of it
                // and checks none of its fields.
                var arguments = new object[] { tow };
                // This Update belongs to ITowData, so the nameof is tied to that interface. It
                // cannot be confused with the Update members of the note or on-sight interfaces,
                // whose lookups use their own interfaces.
                return 
                    (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>>)requestBuilder.BuildRestResultFuncForMethod(
                     nameof(global::Dispatch.DataAccess.ITowData.Update),
                     new global::System.Type[] { typeof(global::Dispatch.Models.TowCreateUpdateModel) }
                      )(Client, arguments)!;
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>> global::Dispatch.DataAccess.ITowData.UpdateOwnerInfo(global::System.Collections.Generic.List<global::Common.DTOs.VehicleProcessing.VehicleOwnerInfoDto> vehicleOwnerInfo)
            {
                // The whole owner-info list is one argument, so several owner records go out in a
                // single request rather than one request each.
                var arguments = new object[] { vehicleOwnerInfo };
                // The type list contains the closed generic List<VehicleOwnerInfoDto>. An open or
                // differently closed list type would not match the member's parameter.
                return 
                    (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>>)requestBuilder.BuildRestResultFuncForMethod(
                     nameof(global::Dispatch.DataAccess.ITowData.UpdateOwnerInfo),
                     new global::System.Type[] { typeof(global::System.Collections.Generic.List<global::Common.DTOs.VehicleProcessing.VehicleOwnerInfoDto>) }
                      )(Client, arguments)!;
            }
        }

        /// <inheritdoc />
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::DispatchRefitInternalGenerated.Preserve]
        [global::System.Reflection.Obfuscation(Exclude=true)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        private class DispatchDataAccessITowNoteData
            : global::Dispatch.DataAccess.ITowNoteData
        {
            /// <summary>
            /// Kept for the object's whole lifetime and used by every method below for the per-call
            /// member lookup; readonly means no method can replace it after construction.
            /// </summary>
            readonly global::Refit.IRequestBuilder requestBuilder;
            
            /// <summary>
            /// Get-only, so every request from this class goes through the HttpClient given to the
            /// constructor, and that client's BaseAddress and default headers apply to all of them.
            /// </summary>
            public global::System.Net.Http.HttpClient Client { get; }
            /// <summary>
            /// The constructor only stores its two arguments and does not check them, so a bad
            /// client or builder shows up only when a method sends a request.
            /// </summary>
            public DispatchDataAccessITowNoteData(global::System.Net.Http.HttpClient client, global::Refit.IRequestBuilder requestBuilder)
            {
                // The client is stored before the builder, but nothing depends on that order,
                // because no method can run until the constructor has returned.
                Client = client;
                this.requestBuilder = requestBuilder;
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<int>> Create(global::Dispatch.Models.TowNote.TowNoteModel towNote)
            {
                // Example: Create(note) stores that note reference as the only array element.
                var arguments = new object[] { towNote };
                // This lookup asks for Create with a single TowNoteModel parameter. Its content is
                // read as int, unlike the bool results of the other writes here.
                return 
                    (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<int>>)requestBuilder.BuildRestResultFuncForMethod(
                     nameof(global::Dispatch.DataAccess.ITowNoteData.Create),
                     new global::System.Type[] { typeof(global::Dispatch.Models.TowNote.TowNoteModel) }
                      )(Client, arguments)!;
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>> Delete(int id)
            {
                // The id is boxed into a one-element array, the same shape Get and GetByTow use
                // below.
                var arguments = new object[] { id };
                // Delete, Get and GetByTow all take a single int, so the name passed is what
                // chooses among them.
                return 
                    (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>>)requestBuilder.BuildRestResultFuncForMethod(
                     nameof(global::Dispatch.DataAccess.ITowNoteData.Delete),
                     new global::System.Type[] { typeof(int) }
                      )(Client, arguments)!;
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Dispatch.Models.TowNote.TowNoteModel>> Get(int id)
            {
                // Get takes an int id and returns one TowNoteModel, while GetByTow, also taking an
                // int, returns a list.
                var arguments = new object[] { id };
                // The cast must name ApiResponse<TowNoteModel>, not a list, because that is the
                // type of the task the builder's func returns for this member.
                return 
                    (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Dispatch.Models.TowNote.TowNoteModel>>)requestBuilder.BuildRestResultFuncForMethod(
                     nameof(global::Dispatch.DataAccess.ITowNoteData.Get),
                     new global::System.Type[] { typeof(int) }
                      )(Client, arguments)!;
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.TowNote.TowNoteModel>>> GetByTow(int towId)
            {
                // towId is boxed the same way as id; the parameter name affects nothing in this
                // array.
                var arguments = new object[] { towId };
                // The lookup resolves GetByTow with its int parameter and returns the notes as a
                // List<TowNoteModel>.
                return 
                    (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.TowNote.TowNoteModel>>>)requestBuilder.BuildRestResultFuncForMethod(
                     nameof(global::Dispatch.DataAccess.ITowNoteData.GetByTow),
                     new global::System.Type[] { typeof(int) }
                      )(Client, arguments)!;
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>> Update(global::Dispatch.Models.TowNote.TowNoteModel towNote)
            {
                // The same model type as Create, but Update reads a bool rather than an int from
                // the response.
                var arguments = new object[] { towNote };
                return 
                    (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>>)requestBuilder.BuildRestResultFuncForMethod(
                     nameof(global::Dispatch.DataAccess.ITowNoteData.Update),
                     new global::System.Type[] { typeof(global::Dispatch.Models.TowNote.TowNoteModel) }
                      )(Client, arguments)!;
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<int>> global::Dispatch.DataAccess.ITowNoteData.Create(global::Dispatch.Models.TowNote.TowNoteModel towNote)
            {
                // Calls made through an ITowNoteData reference bind to this explicit
                // implementation, and calls on the class type bind to the public Create above.
                // Both pass the same name and types, so either way the same request is built.
                var arguments = new object[] { towNote };
                return 
                    (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<int>>)requestBuilder.BuildRestResultFuncForMethod(
                     nameof(global::Dispatch.DataAccess.ITowNoteData.Create),
                     new global::System.Type[] { typeof(global::Dispatch.Models.TowNote.TowNoteModel) }
                      )(Client, arguments)!;
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>> global::Dispatch.DataAccess.ITowNoteData.Delete(int id)
            {
                // The explicit Delete builds its array the same way as the public Delete, so both
                // paths send identical arguments.
                var arguments = new object[] { id };
                return 
                    (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>>)requestBuilder.BuildRestResultFuncForMethod(
                     nameof(global::Dispatch.DataAccess.ITowNoteData.Delete),
                     new global::System.Type[] { typeof(int) }
                      )(Client, arguments)!;
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Dispatch.Models.TowNote.TowNoteModel>> global::Dispatch.DataAccess.ITowNoteData.Get(int id)
            {
                // Reached through the interface; boxes id and asks for Get(int) exactly as the
                // public version does.
                var arguments = new object[] { id };
                return 
                    (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Dispatch.Models.TowNote.TowNoteModel>>)requestBuilder.BuildRestResultFuncForMethod(
                     nameof(global::Dispatch.DataAccess.ITowNoteData.Get),
                     new global::System.Type[] { typeof(int) }
                      )(Client, arguments)!;
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.TowNote.TowNoteModel>>> global::Dispatch.DataAccess.ITowNoteData.GetByTow(int towId)
            {
                // Interface-typed calls to GetByTow land here and build the same request as the
                // public method.
                var arguments = new object[] { towId };
                return 
                    (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.TowNote.TowNoteModel>>>)requestBuilder.BuildRestResultFuncForMethod(
                     nameof(global::Dispatch.DataAccess.ITowNoteData.GetByTow),
                     new global::System.Type[] { typeof(int) }
                      )(Client, arguments)!;
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>> global::Dispatch.DataAccess.ITowNoteData.Update(global::Dispatch.Models.TowNote.TowNoteModel towNote)
            {
                // The explicit Update passes the same TowNoteModel type list, so it resolves to
                // the same interface member.
                var arguments = new object[] { towNote };
                return 
                    (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>>)requestBuilder.BuildRestResultFuncForMethod(
                     nameof(global::Dispatch.DataAccess.ITowNoteData.Update),
                     new global::System.Type[] { typeof(global::Dispatch.Models.TowNote.TowNoteModel) }
                      )(Client, arguments)!;
            }
        }

        /// <inheritdoc />
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::DispatchRefitInternalGenerated.Preserve]
        [global::System.Reflection.Obfuscation(Exclude=true)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        private class DispatchDataAccessITowOnSightData
            : global::Dispatch.DataAccess.ITowOnSightData
        {
            /// <summary>
            /// The per-call builder for ITowOnSightData members; it is set once in the constructor.
            /// </summary>
            readonly global::Refit.IRequestBuilder requestBuilder;
            
            /// <summary>
            /// All on-sight requests go through this client, which cannot be changed after
            /// construction.
            /// </summary>
            public global::System.Net.Http.HttpClient Client { get; }
            /// <summary>
            /// Only stores its arguments, without checks, the same as the tow-note constructor.
            /// </summary>
            public DispatchDataAccessITowOnSightData(global::System.Net.Http.HttpClient client, global::Refit.IRequestBuilder requestBuilder)
            {
                Client = client;
                this.requestBuilder = requestBuilder;
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<int>> Create(global::Dispatch.Models.TowOnSightCreateUpdateModel towOnSight)
            {
                // The create/update model is both this method's argument and the type that
                // Get(int) returns below.
                var arguments = new object[] { towOnSight };
                // The response content is read as int, while Update on the same model reads bool.
                return 
                    (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<int>>)requestBuilder.BuildRestResultFuncForMethod(
                     nameof(global::Dispatch.DataAccess.ITowOnSightData.Create),
                     new global::System.Type[] { typeof(global::Dispatch.Models.TowOnSightCreateUpdateModel) }
                      )(Client, arguments)!;
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.TowOnSightModel>>> Get(global::System.Collections.Generic.List<int> locations)
            {
                // Example: Get(new List<int> { 1, 2 }) stores the list as a single element. It
                // does not spread its items across the array.
                var arguments = new object[] { locations };
                // ITowOnSightData has two members named Get, so nameof alone is ambiguous. The
                // type list { List<int> } is what picks this overload instead of Get(int).
                return 
                    (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.TowOnSightModel>>>)requestBuilder.BuildRestResultFuncForMethod(
                     nameof(global::Dispatch.DataAccess.ITowOnSightData.Get),
                     new global::System.Type[] { typeof(global::System.Collections.Generic.List<int>) }
                      )(Client, arguments)!;
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Dispatch.Models.TowOnSightCreateUpdateModel>> Get(int id)
            {
                // Example: Get(9) stores 9 boxed as an object, which goes to the int overload.
                var arguments = new object[] { id };
                // Here the type list { int } selects the single-record overload. Its result is
                // TowOnSightCreateUpdateModel, not the list of TowOnSightModel that the other Get
                // returns.
                return 
                    (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Dispatch.Models.TowOnSightCreateUpdateModel>>)requestBuilder.BuildRestResultFuncForMethod(
                     nameof(global::Dispatch.DataAccess.ITowOnSightData.Get),
                     new global::System.Type[] { typeof(int) }
                      )(Client, arguments)!;
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.TowOnSightModel>>> GetActive(int accountId)
            {
                // accountId is the only argument; active and inactive records are fetched by
                // separate members.
                var arguments = new object[] { accountId };
                // GetActive and GetInactive share a signature and a result type, so only this
                // nameof separates them.
                return 
                    (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.TowOnSightModel>>>)requestBuilder.BuildRestResultFuncForMethod(
                     nameof(global::Dispatch.DataAccess.ITowOnSightData.GetActive),
                     new global::System.Type[] { typeof(int) }
                      )(Client, arguments)!;
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.Tow_On_Sight.TowOnSightVehicleModel>>> GetByPlate(int accountId, string plate)
            {
                // Example: GetByPlate(5, "ABC123") gives { 5, "ABC123" }, with the account id
                // boxed and the plate stored as a string reference.
                var arguments = new object[] { accountId, plate };
                // The type list int then string must keep this order, the same as the signature.
                return 
                    (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.Tow_On_Sight.TowOnSightVehicleModel>>>)requestBuilder.BuildRestResultFuncForMethod(
                     nameof(global::Dispatch.DataAccess.ITowOnSightData.GetByPlate),
                     new global::System.Type[] { typeof(int), typeof(string) }
                      )(Client, arguments)!;
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.TowOnSightModel>>> GetInactive(int accountId)
            {
                // Same shape as GetActive: a single boxed accountId.
                var arguments = new object[] { accountId };
                // It is only this nameof that sends the request to GetInactive and not GetActive.
                return 
                    (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.TowOnSightModel>>>)requestBuilder.BuildRestResultFuncForMethod(
                     nameof(global::Dispatch.DataAccess.ITowOnSightData.GetInactive),
                     new global::System.Type[] { typeof(int) }
                      )(Client, arguments)!;
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>> Update(global::Dispatch.Models.TowOnSightCreateUpdateModel towOnSight)
            {
                // Update uses the same model as Create and reads back a bool.
                var arguments = new object[] { towOnSight };
                return 
                    (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>>)requestBuilder.BuildRestResultFuncForMethod(
                     nameof(global::Dispatch.DataAccess.ITowOnSightData.Update),
                     new global::System.Type[] { typeof(global::Dispatch.Models.TowOnSightCreateUpdateModel) }
                      )(Client, arguments)!;
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<int>> global::Dispatch.DataAccess.ITowOnSightData.Create(global::Dispatch.Models.TowOnSightCreateUpdateModel towOnSight)
            {
                // The explicit form that interface-typed callers reach; it builds the same
                // arguments as the public Create.
                var arguments = new object[] { towOnSight };
                return 
                    (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<int>>)requestBuilder.BuildRestResultFuncForMethod(
                     nameof(global::Dispatch.DataAccess.ITowOnSightData.Create),
                     new global::System.Type[] { typeof(global::Dispatch.Models.TowOnSightCreateUpdateModel) }
                      )(Client, arguments)!;
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.TowOnSightModel>>> global::Dispatch.DataAccess.ITowOnSightData.Get(global::System.Collections.Generic.List<int> locations)
            {
                // The explicit list overload still passes { List<int> }, without which the lookup
                // could not tell the two Get members apart.
                var arguments = new object[] { locations };
                return 
                    (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.TowOnSightModel>>>)requestBuilder.BuildRestResultFuncForMethod(
                     nameof(global::Dispatch.DataAccess.ITowOnSightData.Get),
                     new global::System.Type[] { typeof(global::System.Collections.Generic.List<int>) }
                      )(Client, arguments)!;
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Dispatch.Models.TowOnSightCreateUpdateModel>> global::Dispatch.DataAccess.ITowOnSightData.Get(int id)
            {
                // The explicit int overload passes { int } to choose the single-record Get.
                var arguments = new object[] { id };
                return 
                    (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Dispatch.Models.TowOnSightCreateUpdateModel>>)requestBuilder.BuildRestResultFuncForMethod(
                     nameof(global::Dispatch.DataAccess.ITowOnSightData.Get),
                     new global::System.Type[] { typeof(int) }
                      )(Client, arguments)!;
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.TowOnSightModel>>> global::Dispatch.DataAccess.ITowOnSightData.GetActive(int accountId)
            {
                // Reached through the interface; same request as the public GetActive.
                var arguments = new object[] { accountId };
                return 
                    (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.TowOnSightModel>>>)requestBuilder.BuildRestResultFuncForMethod(
                     nameof(global::Dispatch.DataAccess.ITowOnSightData.GetActive),
                     new global::System.Type[] { typeof(int) }
                      )(Client, arguments)!;
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.Tow_On_Sight.TowOnSightVehicleModel>>> global::Dispatch.DataAccess.ITowOnSightData.GetByPlate(int accountId, string plate)
            {
                // The explicit GetByPlate keeps the same argument order, accountId then plate.
                var arguments = new object[] { accountId, plate };
                return 
                    (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.Tow_On_Sight.TowOnSightVehicleModel>>>)requestBuilder.BuildRestResultFuncForMethod(
                     nameof(global::Dispatch.DataAccess.ITowOnSightData.GetByPlate),
                     new global::System.Type[] { typeof(int), typeof(string) }
                      )(Client, arguments)!;
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.TowOnSightModel>>> global::Dispatch.DataAccess.ITowOnSightData.GetInactive(int accountId)
            {
                // Through the interface, same request as the public GetInactive.
                var arguments = new object[] { accountId };
                return 
                    (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.TowOnSightModel>>>)requestBuilder.BuildRestResultFuncForMethod(
                     nameof(global::Dispatch.DataAccess.ITowOnSightData.GetInactive),
                     new global::System.Type[] { typeof(int) }
                      )(Client, arguments)!;
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>> global::Dispatch.DataAccess.ITowOnSightData.Update(global::Dispatch.Models.TowOnSightCreateUpdateModel towOnSight)
            {
                // Reached through the interface; resolves to the same Update member with the
                // create/update model.
                var arguments = new object[] { towOnSight };
                return 
                    (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>>)requestBuilder.BuildRestResultFuncForMethod(
                     nameof(global::Dispatch.DataAccess.ITowOnSightData.Update),
                     new global::System.Type[] { typeof(global::Dispatch.Models.TowOnSightCreateUpdateModel) }
                      )(Client, arguments)!;
            }
        }

        /// <inheritdoc />
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::DispatchRefitInternalGenerated.Preserve]
        [global::System.Reflection.Obfuscation(Exclude=true)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        private partial class DispatchDataAccessITowOnSightNoteData
            : global::Dispatch.DataAccess.ITowOnSightNoteData
        {
            /// <summary>
            /// The per-call builder for ITowOnSightNoteData members.
            /// </summary>
            readonly global::Refit.IRequestBuilder requestBuilder;
            
            /// <summary>
            /// All on-sight note requests go through this client, which is fixed at construction.
            /// </summary>
            public global::System.Net.Http.HttpClient Client { get; }
            /// <summary>
            /// Stores the two arguments without checking them, like the other constructors here.
            /// </summary>
            public DispatchDataAccessITowOnSightNoteData(global::System.Net.Http.HttpClient client, global::Refit.IRequestBuilder requestBuilder)
            {
                Client = client;
                this.requestBuilder = requestBuilder;
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>> Create(global::Common.DTOs.TowOnSightNote.TowOnSightNoteDto towOnSightNote)
            {
                // This Create reads a bool from the response, unlike the int that
                // ITowNoteData.Create returns.
                var arguments = new object[] { towOnSightNote };
                return 
                    (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>>)requestBuilder.BuildRestResultFuncForMethod(
                     nameof(global::Dispatch.DataAccess.ITowOnSightNoteData.Create),
                     new global::System.Type[] { typeof(global::Common.DTOs.TowOnSightNote.TowOnSightNoteDto) }
                      )(Client, arguments)!;
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>> Delete(int id)
            {
                // The id is boxed into a single-element array, the same shape as Get and
                // GetByTowOnSight.
                var arguments = new object[] { id };
                return 
                    (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>>)requestBuilder.BuildRestResultFuncForMethod(
                     nameof(global::Dispatch.DataAccess.ITowOnSightNoteData.Delete),
                     new global::System.Type[] { typeof(int) }
                      )(Client, arguments)!;
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Common.DTOs.TowOnSightNote.TowOnSightNoteDto>> Get(int id)
            {
                // Get(int) returns a single TowOnSightNoteDto.
                var arguments = new object[] { id };
                return 
                    (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Common.DTOs.TowOnSightNote.TowOnSightNoteDto>>)requestBuilder.BuildRestResultFuncForMethod(
                     nameof(global::Dispatch.DataAccess.ITowOnSightNoteData.Get),
                     new global::System.Type[] { typeof(int) }
                      )(Client, arguments)!;
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.TowOnSightNote.TowOnSightNoteDto>>> GetByTowOnSight(int towOnSightId)
            {
                // towOnSightId is boxed the same way; the list of notes for that id comes back as
                // a List<TowOnSightNoteDto>.
                var arguments = new object[] { towOnSightId };
                return 
                    (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.TowOnSightNote.TowOnSightNoteDto>>>)requestBuilder.BuildRestResultFuncForMethod(
                     nameof(global::Dispatch.DataAccess.ITowOnSightNoteData.GetByTowOnSight),
                     new global::System.Type[] { typeof(int) }
                      )(Client, arguments)!;
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>> Update(global::Common.DTOs.TowOnSightNote.TowOnSightNoteDto towOnSightNote)
            {
                // Update uses the same DTO type as Create, and both read a bool.
                var arguments = new object[] { towOnSightNote };
                return 
                    (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>>)requestBuilder.BuildRestResultFuncForMethod(
                     nameof(global::Dispatch.DataAccess.ITowOnSightNoteData.Update),
                     new global::System.Type[] { typeof(global::Common.DTOs.TowOnSightNote.TowOnSightNoteDto) }
                      )(Client, arguments)!;
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>> global::Dispatch.DataAccess.ITowOnSightNoteData.Create(global::Common.DTOs.TowOnSightNote.TowOnSightNoteDto towOnSightNote)
            {
                // Interface-typed calls to Create bind here, and the request matches the public
                // Create.
                var arguments = new object[] { towOnSightNote };
                return 
                    (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>>)requestBuilder.BuildRestResultFuncForMethod(
                     nameof(global::Dispatch.DataAccess.ITowOnSightNoteData.Create),
                     new global::System.Type[] { typeof(global::Common.DTOs.TowOnSightNote.TowOnSightNoteDto) }
                      )(Client, arguments)!;
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>> global::Dispatch.DataAccess.ITowOnSightNoteData.Delete(int id)
            {
                // The explicit Delete passes the same { int } type list as the public one.
                var arguments = new object[] { id };
                return 
                    (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>>)requestBuilder.BuildRestResultFuncForMethod(
                     nameof(global::Dispatch.DataAccess.ITowOnSightNoteData.Delete),
                     new global::System.Type[] { typeof(int) }
                      )(Client, arguments)!;
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Common.DTOs.TowOnSightNote.TowOnSightNoteDto>> global::Dispatch.DataAccess.ITowOnSightNoteData.Get(int id)
            {
                // Reached through the interface; builds the same request as the public Get.
                var arguments = new object[] { id };
                return 
                    (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Common.DTOs.TowOnSightNote.TowOnSightNoteDto>>)requestBuilder.BuildRestResultFuncForMethod(
                     nameof(global::Dispatch.DataAccess.ITowOnSightNoteData.Get),
                     new global::System.Type[] { typeof(int) }
                      )(Client, arguments)!;
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.TowOnSightNote.TowOnSightNoteDto>>> global::Dispatch.DataAccess.ITowOnSightNoteData.GetByTowOnSight(int towOnSightId)
            {
                // The explicit GetByTowOnSight resolves the same member by name and the int type.
                var arguments = new object[] { towOnSightId };
                return 
                    (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.TowOnSightNote.TowOnSightNoteDto>>>)requestBuilder.BuildRestResultFuncForMethod(
                     nameof(global::Dispatch.DataAccess.ITowOnSightNoteData.GetByTowOnSight),
                     new global::System.Type[] { typeof(int) }
                      )(Client, arguments)!;
            }
        }
    }
}
#pragma warning restore
