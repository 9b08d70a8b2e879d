/*
 * Turns calls on the vehicle and visitor data-access interfaces into HTTP requests through Refit.
 * Each nested class keeps an HttpClient and an IRequestBuilder received by its constructor. Every
 * method packs its parameters into an object array and asks the builder for a request delegate
 * keyed by method name and parameter types. It runs that delegate with the client and the array,
 * then casts the result to the declared Task of ApiResponse. Nothing is shared between classes or
 * between calls beyond those two references, and where a public method and an explicit interface
 * implementation share a body, interface callers reach the explicit one, so edit both together.
 */
#nullable disable
#pragma warning disable CS1591
namespace Refit.Implementation
{
    static partial class GeneratedDispatch
    {
        partial class DispatchDataAccessIVehicleBuyerData : global::Dispatch.DataAccess.IVehicleBuyerData
        {
            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.VehicleBuyerNameModel>>> global::Dispatch.DataAccess.IVehicleBuyerData.GetNames(string searchTerm)
            {
                // Explicit implementation, so only calls made through IVehicleBuyerData arrive
                // here. The single searchTerm fills a one-element array, and a null searchTerm is
                // stored as a null element and handed to the builder unchanged.
                var arguments = new object[] { searchTerm };
                
                // The key is the name "GetNames" plus a Type array holding only string; if the
                // interface method is renamed or its parameter type changes, these literals must
                // change with it or the lookup has nothing to match. The cast succeeds only when
                // the delegate returns exactly Task<ApiResponse<List<VehicleBuyerNameModel>>>.
                return ((global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.VehicleBuyerNameModel>>>)(requestBuilder.BuildRestResultFuncForMethod("GetNames", new global::System.Type[] { typeof(string) }
)(Client, arguments)));
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>> global::Dispatch.DataAccess.IVehicleBuyerData.Update(global::Dispatch.Models.VehicleBuyerCreateUpdateModel vehicleBuyer)
            {
                // The whole VehicleBuyerCreateUpdateModel travels as one array element; how it is
                // serialized is decided by the builder, not by this method.
                var arguments = new object[] { vehicleBuyer };
                
                // The bool is the deserialized reply content, while the surrounding ApiResponse
                // also carries the HTTP status, so a false payload and an unsuccessful request are
                // separate outcomes the caller has to check.
                return ((global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>>)(requestBuilder.BuildRestResultFuncForMethod("Update", new global::System.Type[] { typeof(global::Dispatch.Models.VehicleBuyerCreateUpdateModel) }
)(Client, arguments)));
            }

        }
        
        /// <summary>
        /// ExcludeFromCodeCoverage keeps this class out of coverage figures, DebuggerNonUserCode
        /// lets the debugger step over it, and EditorBrowsable(Never) hides it from IntelliSense;
        /// these three change tooling, not the requests sent.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::DispatchRefitInternalGenerated.Preserve]
        [global::System.Reflection.Obfuscation(Exclude = true)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        class DispatchDataAccessIVehicleProcessingData : global::Dispatch.DataAccess.IVehicleProcessingData
        {
            /// <summary>
            /// Assigned once in the constructor and readonly afterwards; all 13 public methods and
            /// their 13 explicit twins call BuildRestResultFuncForMethod on this one builder, and
            /// the class caches no delegate, so each call asks the builder again.
            /// </summary>
            readonly global::Refit.IRequestBuilder requestBuilder;

            /// <summary>
            /// No null checks are made, so a null requestBuilder is not caught here and first fails
            /// with a NullReferenceException at whichever method is called first.
            /// </summary>
            public DispatchDataAccessIVehicleProcessingData(global::System.Net.Http.HttpClient client, global::Refit.IRequestBuilder requestBuilder)
            {
                // Only the reference is kept; this class neither creates nor disposes the client,
                // so its base address, headers and lifetime are whatever the caller set up.
                Client = client;
                this.requestBuilder = requestBuilder;
            }

            /// <summary>
            /// Get-only, so the client given to the constructor serves every request this instance
            /// makes for its whole life.
            /// </summary>
            public global::System.Net.Http.HttpClient Client { get; }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>> Create(int locationId, int towId, global::Common.Classes.VehicleProcessingStatus processingStatus)
            {
                // Order matters: locationId comes first here while TerminateProcessing puts towId
                // first. For example, Create(3, 42, status) yields { 3, 42, status } against types
                // { int, int, VehicleProcessingStatus }; swapping the two ints in only one place
                // would send a tow id as a location id with no type error, because both are int.
                var arguments = new object[] { locationId, towId, processingStatus };
                
                // The builder returns a delegate taking the client and the argument array; it is
                // invoked at once and the task it yields is returned without being awaited, so the
                // caller owns the await.
                return ((global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>>)(requestBuilder.BuildRestResultFuncForMethod("Create", new global::System.Type[] { typeof(int), typeof(int), typeof(global::Common.Classes.VehicleProcessingStatus) }
)(Client, arguments)));
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>> DecrementProcessingStep(int towId)
            {
                // The tow id is boxed into the array with no range check, so zero or negative
                // values go to the server unchanged.
                var arguments = new object[] { towId };
                
                // Because this method is not async, anything thrown by
                // BuildRestResultFuncForMethod or by invoking the delegate escapes straight to the
                // caller instead of through the returned task.
                return ((global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>>)(requestBuilder.BuildRestResultFuncForMethod("DecrementProcessingStep", new global::System.Type[] { typeof(int) }
)(Client, arguments)));
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.VehicleProcessingModel>>> GetByTow(int towId)
            {
                // Same one-int shape as DecrementProcessingStep and IncrementProcessingStep; only
                // the method name string tells the builder which of the three endpoints to use.
                var arguments = new object[] { towId };
                
                // The cast target must match the interface's return type exactly, or an
                // InvalidCastException is thrown here at the call site.
                return ((global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.VehicleProcessingModel>>>)(requestBuilder.BuildRestResultFuncForMethod("GetByTow", new global::System.Type[] { typeof(int) }
)(Client, arguments)));
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.VehicleProcessing.VehicleProcessingLetterDto>>> GetCertLetterInfo(global::System.Collections.Generic.List<int> ids)
            {
                // The list reference itself is stored, not a copy, and a null list becomes a null
                // element.
                var arguments = new object[] { ids };
                
                // Keyed by the exact parameter type List<int>; the interface signature must use
                // that same type, not int[] or IEnumerable<int>, for the lookup to match.
                return ((global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.VehicleProcessing.VehicleProcessingLetterDto>>>)(requestBuilder.BuildRestResultFuncForMethod("GetCertLetterInfo", new global::System.Type[] { typeof(global::System.Collections.Generic.List<int>) }
)(Client, arguments)));
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.VehicleProcessingTowModel>>> GetCopPrinted(global::System.Collections.Generic.List<int> locations)
            {
                // locations is the only argument; SearchCopPrinted takes the same list plus a
                // search term, and the two are told apart by name and by the extra string in their
                // Type arrays.
                var arguments = new object[] { locations };
                
                // Yields VehicleProcessingTowModel items, the same element type that GetInQueue
                // and SearchCopPrinted return.
                return ((global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.VehicleProcessingTowModel>>>)(requestBuilder.BuildRestResultFuncForMethod("GetCopPrinted", new global::System.Type[] { typeof(global::System.Collections.Generic.List<int>) }
)(Client, arguments)));
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.VehicleProcessingTowModel>>> GetInQueue(global::System.Collections.Generic.List<int> locations)
            {
                // Same shape as GetCopPrinted, so a slip in the name string below would quietly
                // reach the other endpoint with no compile error, since both signatures match.
                var arguments = new object[] { locations };
                
                return ((global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.VehicleProcessingTowModel>>>)(requestBuilder.BuildRestResultFuncForMethod("GetInQueue", new global::System.Type[] { typeof(global::System.Collections.Generic.List<int>) }
)(Client, arguments)));
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Dispatch.Models.TowDetailModel>> GetJunkInfo(int towId)
            {
                // Unlike the neighbouring list calls, this one yields a single TowDetailModel
                // inside the ApiResponse.
                var arguments = new object[] { towId };
                
                return ((global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Dispatch.Models.TowDetailModel>>)(requestBuilder.BuildRestResultFuncForMethod("GetJunkInfo", new global::System.Type[] { typeof(int) }
)(Client, arguments)));
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>> IncrementProcessingStep(int towId)
            {
                // Paired with DecrementProcessingStep. Each call is its own request, so two step
                // changes started without awaiting the first have no ordering enforced by this
                // code.
                var arguments = new object[] { towId };
                
                return ((global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>>)(requestBuilder.BuildRestResultFuncForMethod("IncrementProcessingStep", new global::System.Type[] { typeof(int) }
)(Client, arguments)));
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>> JunkVehicle(int towId, int userId, int buyerId)
            {
                // Three ints in the order towId, userId, buyerId. Since all are int, the Type
                // array cannot catch a reordering; JunkVehicle(42, 7, 9) must give { 42, 7, 9 }.
                var arguments = new object[] { towId, userId, buyerId };
                
                // The bool payload is whatever the server returns, and the HTTP status sits beside
                // it in the ApiResponse.
                return ((global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>>)(requestBuilder.BuildRestResultFuncForMethod("JunkVehicle", new global::System.Type[] { typeof(int), typeof(int), typeof(int) }
)(Client, arguments)));
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.VehicleProcessingTowModel>>> SearchCopPrinted(global::System.Collections.Generic.List<int> locations, string searchTerm)
            {
                // List first, then string, matching the Type array (List<int>, string); a null
                // searchTerm is passed through as a null element.
                var arguments = new object[] { locations, searchTerm };
                
                return ((global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.VehicleProcessingTowModel>>>)(requestBuilder.BuildRestResultFuncForMethod("SearchCopPrinted", new global::System.Type[] { typeof(global::System.Collections.Generic.List<int>), typeof(string) }
)(Client, arguments)));
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>> TerminateProcessing(int towId, int locationId)
            {
                // towId then locationId, the reverse of Create, so TerminateProcessing(42, 3)
                // sends { 42, 3 }.
                var arguments = new object[] { towId, locationId };
                
                return ((global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>>)(requestBuilder.BuildRestResultFuncForMethod("TerminateProcessing", new global::System.Type[] { typeof(int), typeof(int) }
)(Client, arguments)));
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>> UpdateOwner(global::Dispatch.Models.Vehicle_Processing.VehicleOwnerModel vehicleOwner)
            {
                // The owner model goes in as one object argument; how its fields reach the request
                // is left to the builder.
                var arguments = new object[] { vehicleOwner };
                
                return ((global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>>)(requestBuilder.BuildRestResultFuncForMethod("UpdateOwner", new global::System.Type[] { typeof(global::Dispatch.Models.Vehicle_Processing.VehicleOwnerModel) }
)(Client, arguments)));
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>> UpdateStatusMany(global::Dispatch.Models.Vehicle_Processing.UpdateProcessingStatusManyModel updateProcessingStatusManyModel)
            {
                // One model carries the whole batch of status changes, so one request and one bool
                // answer cover all of them; this code gives no per-item result.
                var arguments = new object[] { updateProcessingStatusManyModel };
                
                return ((global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>>)(requestBuilder.BuildRestResultFuncForMethod("UpdateStatusMany", new global::System.Type[] { typeof(global::Dispatch.Models.Vehicle_Processing.UpdateProcessingStatusManyModel) }
)(Client, arguments)));
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>> global::Dispatch.DataAccess.IVehicleProcessingData.Create(int locationId, int towId, global::Common.Classes.VehicleProcessingStatus processingStatus)
            {
                // Explicit implementation: calls through IVehicleProcessingData resolve here
                // rather than to the public Create above, though both build the same request, so
                // the argument order locationId, towId, processingStatus must stay identical in
                // both.
                var arguments = new object[] { locationId, towId, processingStatus };
                
                return ((global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>>)(requestBuilder.BuildRestResultFuncForMethod("Create", new global::System.Type[] { typeof(int), typeof(int), typeof(global::Common.Classes.VehicleProcessingStatus) }
)(Client, arguments)));
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>> global::Dispatch.DataAccess.IVehicleProcessingData.DecrementProcessingStep(int towId)
            {
                // Interface-only twin of the public DecrementProcessingStep; the two must keep the
                // same name string and Type array.
                var arguments = new object[] { towId };
                
                return ((global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>>)(requestBuilder.BuildRestResultFuncForMethod("DecrementProcessingStep", new global::System.Type[] { typeof(int) }
)(Client, arguments)));
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.VehicleProcessingModel>>> global::Dispatch.DataAccess.IVehicleProcessingData.GetByTow(int towId)
            {
                var arguments = new object[] { towId };
                
                return ((global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.VehicleProcessingModel>>>)(requestBuilder.BuildRestResultFuncForMethod("GetByTow", new global::System.Type[] { typeof(int) }
)(Client, arguments)));
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.VehicleProcessing.VehicleProcessingLetterDto>>> global::Dispatch.DataAccess.IVehicleProcessingData.GetCertLetterInfo(global::System.Collections.Generic.List<int> ids)
            {
                // Mirrors the public GetCertLetterInfo; the ids list is again passed by reference.
                var arguments = new object[] { ids };
                
                return ((global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.VehicleProcessing.VehicleProcessingLetterDto>>>)(requestBuilder.BuildRestResultFuncForMethod("GetCertLetterInfo", new global::System.Type[] { typeof(global::System.Collections.Generic.List<int>) }
)(Client, arguments)));
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.VehicleProcessingTowModel>>> global::Dispatch.DataAccess.IVehicleProcessingData.GetCopPrinted(global::System.Collections.Generic.List<int> locations)
            {
                var arguments = new object[] { locations };
                
                return ((global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.VehicleProcessingTowModel>>>)(requestBuilder.BuildRestResultFuncForMethod("GetCopPrinted", new global::System.Type[] { typeof(global::System.Collections.Generic.List<int>) }
)(Client, arguments)));
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.VehicleProcessingTowModel>>> global::Dispatch.DataAccess.IVehicleProcessingData.GetInQueue(global::System.Collections.Generic.List<int> locations)
            {
                // Interface path for GetInQueue; as in the public copy, the name string alone
                // separates it from GetCopPrinted.
                var arguments = new object[] { locations };
                
                return ((global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.VehicleProcessingTowModel>>>)(requestBuilder.BuildRestResultFuncForMethod("GetInQueue", new global::System.Type[] { typeof(global::System.Collections.Generic.List<int>) }
)(Client, arguments)));
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Dispatch.Models.TowDetailModel>> global::Dispatch.DataAccess.IVehicleProcessingData.GetJunkInfo(int towId)
            {
                var arguments = new object[] { towId };
                
                return ((global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Dispatch.Models.TowDetailModel>>)(requestBuilder.BuildRestResultFuncForMethod("GetJunkInfo", new global::System.Type[] { typeof(int) }
)(Client, arguments)));
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>> global::Dispatch.DataAccess.IVehicleProcessingData.IncrementProcessingStep(int towId)
            {
                var arguments = new object[] { towId };
                
                return ((global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>>)(requestBuilder.BuildRestResultFuncForMethod("IncrementProcessingStep", new global::System.Type[] { typeof(int) }
)(Client, arguments)));
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>> global::Dispatch.DataAccess.IVehicleProcessingData.JunkVehicle(int towId, int userId, int buyerId)
            {
                // Interface copy of JunkVehicle; the towId, userId, buyerId order must match the
                // public version and the interface declaration.
                var arguments = new object[] { towId, userId, buyerId };
                
                return ((global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>>)(requestBuilder.BuildRestResultFuncForMethod("JunkVehicle", new global::System.Type[] { typeof(int), typeof(int), typeof(int) }
)(Client, arguments)));
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.VehicleProcessingTowModel>>> global::Dispatch.DataAccess.IVehicleProcessingData.SearchCopPrinted(global::System.Collections.Generic.List<int> locations, string searchTerm)
            {
                var arguments = new object[] { locations, searchTerm };
                
                return ((global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.VehicleProcessingTowModel>>>)(requestBuilder.BuildRestResultFuncForMethod("SearchCopPrinted", new global::System.Type[] { typeof(global::System.Collections.Generic.List<int>), typeof(string) }
)(Client, arguments)));
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>> global::Dispatch.DataAccess.IVehicleProcessingData.TerminateProcessing(int towId, int locationId)
            {
                // Interface copy of TerminateProcessing, still towId before locationId.
                var arguments = new object[] { towId, locationId };
                
                return ((global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>>)(requestBuilder.BuildRestResultFuncForMethod("TerminateProcessing", new global::System.Type[] { typeof(int), typeof(int) }
)(Client, arguments)));
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>> global::Dispatch.DataAccess.IVehicleProcessingData.UpdateOwner(global::Dispatch.Models.Vehicle_Processing.VehicleOwnerModel vehicleOwner)
            {
                var arguments = new object[] { vehicleOwner };
                
                return ((global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>>)(requestBuilder.BuildRestResultFuncForMethod("UpdateOwner", new global::System.Type[] { typeof(global::Dispatch.Models.Vehicle_Processing.VehicleOwnerModel) }
)(Client, arguments)));
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>> global::Dispatch.DataAccess.IVehicleProcessingData.UpdateStatusMany(global::Dispatch.Models.Vehicle_Processing.UpdateProcessingStatusManyModel updateProcessingStatusManyModel)
            {
                // Interface copy of UpdateStatusMany; one model, one request, one bool.
                var arguments = new object[] { updateProcessingStatusManyModel };
                
                return ((global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>>)(requestBuilder.BuildRestResultFuncForMethod("UpdateStatusMany", new global::System.Type[] { typeof(global::Dispatch.Models.Vehicle_Processing.UpdateProcessingStatusManyModel) }
)(Client, arguments)));
            }
        }
        
        /// <summary>
        /// Same three tooling attributes as the processing class; they affect coverage, debugging
        /// and editor display, not the HTTP calls.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::DispatchRefitInternalGenerated.Preserve]
        [global::System.Reflection.Obfuscation(Exclude = true)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        class DispatchDataAccessIVehicleTypeData : global::Dispatch.DataAccess.IVehicleTypeData
        {
            /// <summary>
            /// Shared by GetMakes and GetModels in both their public and explicit forms.
            /// </summary>
            readonly global::Refit.IRequestBuilder requestBuilder;

            /// <summary>
            /// Stores the client and builder as given, without null checks.
            /// </summary>
            public DispatchDataAccessIVehicleTypeData(global::System.Net.Http.HttpClient client, global::Refit.IRequestBuilder requestBuilder)
            {
                Client = client;
                this.requestBuilder = requestBuilder;
            }

            public global::System.Net.Http.HttpClient Client { get; }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.VehicleMakeModel>>> GetMakes(string searchTerm)
            {
                // A null or empty search term is passed along as is; no trimming or validation
                // happens here.
                var arguments = new object[] { searchTerm };
                
                return ((global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.VehicleMakeModel>>>)(requestBuilder.BuildRestResultFuncForMethod("GetMakes", new global::System.Type[] { typeof(string) }
)(Client, arguments)));
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.VehicleModelModel>>> GetModels(string make, string searchTerm)
            {
                // make comes before searchTerm and both are strings, so the (string, string) Type
                // array cannot detect a swap; GetModels(m, s) must produce { m, s }.
                var arguments = new object[] { make, searchTerm };
                
                return ((global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.VehicleModelModel>>>)(requestBuilder.BuildRestResultFuncForMethod("GetModels", new global::System.Type[] { typeof(string), typeof(string) }
)(Client, arguments)));
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.VehicleMakeModel>>> global::Dispatch.DataAccess.IVehicleTypeData.GetMakes(string searchTerm)
            {
                // Interface path for GetMakes; callers holding IVehicleTypeData land here, not on
                // the public method.
                var arguments = new object[] { searchTerm };
                
                return ((global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.VehicleMakeModel>>>)(requestBuilder.BuildRestResultFuncForMethod("GetMakes", new global::System.Type[] { typeof(string) }
)(Client, arguments)));
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.VehicleModelModel>>> global::Dispatch.DataAccess.IVehicleTypeData.GetModels(string make, string searchTerm)
            {
                // Interface path for GetModels; keep the make, searchTerm order in step with the
                // public copy.
                var arguments = new object[] { make, searchTerm };
                
                return ((global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.VehicleModelModel>>>)(requestBuilder.BuildRestResultFuncForMethod("GetModels", new global::System.Type[] { typeof(string), typeof(string) }
)(Client, arguments)));
            }

        }
        
        /// <summary>
        /// Tooling-only attributes again; the class's behaviour comes solely from the builder and
        /// client it is handed.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::DispatchRefitInternalGenerated.Preserve]
        [global::System.Reflection.Obfuscation(Exclude = true)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        class DispatchDataAccessIVehicleWeightData : global::Dispatch.DataAccess.IVehicleWeightData
        {
            /// <summary>
            /// The only builder this class uses, fixed at construction.
            /// </summary>
            readonly global::Refit.IRequestBuilder requestBuilder;

            /// <summary>
            /// Takes the client and builder without validating either.
            /// </summary>
            public DispatchDataAccessIVehicleWeightData(global::System.Net.Http.HttpClient client, global::Refit.IRequestBuilder requestBuilder)
            {
                Client = client;
                this.requestBuilder = requestBuilder;
            }

            public global::System.Net.Http.HttpClient Client { get; }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.VehicleWeightModel>>> Get(string searchTerm)
            {
                // The key is the bare name "Get" with a single string parameter, so another Get on
                // the interface could only be told apart by its Type array.
                var arguments = new object[] { searchTerm };
                
                return ((global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.VehicleWeightModel>>>)(requestBuilder.BuildRestResultFuncForMethod("Get", new global::System.Type[] { typeof(string) }
)(Client, arguments)));
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.VehicleWeightModel>>> global::Dispatch.DataAccess.IVehicleWeightData.Get(string searchTerm)
            {
                // Interface-only twin of Get, with an identical key and cast.
                var arguments = new object[] { searchTerm };
                
                return ((global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.VehicleWeightModel>>>)(requestBuilder.BuildRestResultFuncForMethod("Get", new global::System.Type[] { typeof(string) }
)(Client, arguments)));
            }

        }
        
        /// <summary>
        /// Same tooling attributes as the other clients; they leave the requests unchanged.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::DispatchRefitInternalGenerated.Preserve]
        [global::System.Reflection.Obfuscation(Exclude = true)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        class DispatchDataAccessIVisitorAddressData : global::Dispatch.DataAccess.IVisitorAddressData
        {
            /// <summary>
            /// Readonly builder shared by both SearchByAccount forms.
            /// </summary>
            readonly global::Refit.IRequestBuilder requestBuilder;

            /// <summary>
            /// Keeps both references exactly as passed in.
            /// </summary>
            public DispatchDataAccessIVisitorAddressData(global::System.Net.Http.HttpClient client, global::Refit.IRequestBuilder requestBuilder)
            {
                Client = client;
                this.requestBuilder = requestBuilder;
            }

            public global::System.Net.Http.HttpClient Client { get; }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.VisitorAddressModel>>> SearchByAccount(int accountId, string searchTerm)
            {
                // accountId is boxed first and searchTerm follows, matching the (int, string) Type
                // array; a null term stays null.
                var arguments = new object[] { accountId, searchTerm };
                
                return ((global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.VisitorAddressModel>>>)(requestBuilder.BuildRestResultFuncForMethod("SearchByAccount", new global::System.Type[] { typeof(int), typeof(string) }
)(Client, arguments)));
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.VisitorAddressModel>>> global::Dispatch.DataAccess.IVisitorAddressData.SearchByAccount(int accountId, string searchTerm)
            {
                // Reached through IVisitorAddressData; builds the same request as the public
                // SearchByAccount.
                var arguments = new object[] { accountId, searchTerm };
                
                return ((global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.VisitorAddressModel>>>)(requestBuilder.BuildRestResultFuncForMethod("SearchByAccount", new global::System.Type[] { typeof(int), typeof(string) }
)(Client, arguments)));
            }

        }
        
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::DispatchRefitInternalGenerated.Preserve]
        [global::System.Reflection.Obfuscation(Exclude = true)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        partial class DispatchDataAccessIVisitorCallData : global::Dispatch.DataAccess.IVisitorCallData
        {
            /// <summary>
            /// Readonly builder used by every call in this class.
            /// </summary>
            readonly global::Refit.IRequestBuilder requestBuilder;

            /// <summary>
            /// Assigns the client and builder with no checks, like the other clients.
            /// </summary>
            public DispatchDataAccessIVisitorCallData(global::System.Net.Http.HttpClient client, global::Refit.IRequestBuilder requestBuilder)
            {
                Client = client;
                this.requestBuilder = requestBuilder;
            }

            public global::System.Net.Http.HttpClient Client { get; }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<int>> CreateAddress(int accountId, string address)
            {
                // The int payload in the ApiResponse is whatever the server answers for the new
                // address; the argument order is accountId, then address.
                var arguments = new object[] { accountId, address };
                
                return ((global::System.Threading.Tasks.Task<global::Refit.ApiResponse<int>>)(requestBuilder.BuildRestResultFuncForMethod("CreateAddress", new global::System.Type[] { typeof(int), typeof(string) }
)(Client, arguments)));
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Dispatch.Models.VisitorAddressModel>> GetAddress(int addressId)
            {
                // One boxed address id in, one VisitorAddressModel out; GetAddresses has the same
                // single-int shape, so only the name string separates them.
                var arguments = new object[] { addressId };
                
                return ((global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Dispatch.Models.VisitorAddressModel>>)(requestBuilder.BuildRestResultFuncForMethod("GetAddress", new global::System.Type[] { typeof(int) }
)(Client, arguments)));
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.VisitorAddressModel>>> GetAddresses(int accountId)
            {
                // Here the int is an account id and the result is a list of addresses.
                var arguments = new object[] { accountId };
                
                return ((global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.VisitorAddressModel>>>)(requestBuilder.BuildRestResultFuncForMethod("GetAddresses", new global::System.Type[] { typeof(int) }
)(Client, arguments)));
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Dispatch.Models.PhoneModel>> GetByPhone(string phoneNumber)
            {
                // The phone number goes through exactly as given, with no formatting or
                // normalisation.
                var arguments = new object[] { phoneNumber };
                
                return ((global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Dispatch.Models.PhoneModel>>)(requestBuilder.BuildRestResultFuncForMethod("GetByPhone", new global::System.Type[] { typeof(string) }
)(Client, arguments)));
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.Visitor_Call.CallDetailModel>>> GetCallsByAccount(global::Dispatch.Models.Visitor_Call.CallsByAccountModel callsByAccountModel)
            {
                // All filter values travel inside one CallsByAccountModel; which of them are used
                // is up to the server.
                var arguments = new object[] { callsByAccountModel };
                
                return ((global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.Visitor_Call.CallDetailModel>>>)(requestBuilder.BuildRestResultFuncForMethod("GetCallsByAccount", new global::System.Type[] { typeof(global::Dispatch.Models.Visitor_Call.CallsByAccountModel) }
)(Client, arguments)));
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.Visitor_Call.CallDetailModel>>> GetCallsInPeriod(int accountId)
            {
                // Returns the call list for the account; the matching count comes from
                // GetCallsInPeriodCount.
                var arguments = new object[] { accountId };
                
                return ((global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.Visitor_Call.CallDetailModel>>>)(requestBuilder.BuildRestResultFuncForMethod("GetCallsInPeriod", new global::System.Type[] { typeof(int) }
)(Client, arguments)));
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<int>> GetCallsInPeriodCount(int accountId)
            {
                // A separate request from GetCallsInPeriod, so the count is not derived from that
                // list and the two can differ if data changes between the calls.
                var arguments = new object[] { accountId };
                
                return ((global::System.Threading.Tasks.Task<global::Refit.ApiResponse<int>>)(requestBuilder.BuildRestResultFuncForMethod("GetCallsInPeriodCount", new global::System.Type[] { typeof(int) }
)(Client, arguments)));
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.Visitor_Call.CallDetailModel>>> GetCallsToday(global::System.Collections.Generic.List<int> locations)
            {
                // Takes a list of location ids and returns their calls; the list reference goes
                // into the array uncopied, and a null list becomes a null element.
                var arguments = new object[] { locations };
                
                return ((global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.Visitor_Call.CallDetailModel>>>)(requestBuilder.BuildRestResultFuncForMethod("GetCallsToday", new global::System.Type[] { typeof(global::System.Collections.Generic.List<int>) }
)(Client, arguments)));
            }
        }
    }
}
#pragma warning restore CS1591
#nullable restore
