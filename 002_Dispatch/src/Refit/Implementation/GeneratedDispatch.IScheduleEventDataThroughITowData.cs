/*
 * Implements the Dispatch data-access interfaces as Refit clients. Each class works through an
 * HttpClient named Client and an IRequestBuilder: a method packs its arguments into an object
 * array, asks the builder for the request function matching its name and parameter types, invokes
 * that function with Client and the array, and casts the returned object to the Task its interface
 * declares. No other state is kept, so headers, timeout and connection settings all come from the
 * HttpClient handed in. Most operations appear twice, once public and once as an explicit
 * interface implementation; calls made through the interface bind to the explicit one.
 */
using Dispatch.DataAccess;

namespace Refit.Implementation
{
    internal static partial class GeneratedDispatch
    {
        /// <inheritdoc cref="global::Dispatch.DataAccess.ISystemLogData" />
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::DispatchRefitInternalGenerated.Preserve]
        [global::System.Reflection.Obfuscation(Exclude = true)]
        private class DispatchDataAccessISystemLogData : global::Dispatch.DataAccess.ISystemLogData
        {
            /// <summary>
            /// Maps a method name plus parameter types to the function that sends the request; set
            /// once in the constructor and never replaced.
            /// </summary>
            private readonly IRequestBuilder requestBuilder;

            /// <summary>
            /// Every request from this instance goes through this client, so its default headers
            /// and timeout apply to each call.
            /// </summary>
            public global::System.Net.Http.HttpClient Client {get;}

            /// <summary>
            /// Stores both dependencies as given, without null checks; a null builder surfaces as a
            /// NullReferenceException on the first method call.
            /// </summary>
            public DispatchDataAccessISystemLogData(global::System.Net.Http.HttpClient client, IRequestBuilder requestBuilder)
            {
                Client = client;
                this.requestBuilder = requestBuilder;
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<ApiResponse<global::System.Guid>> Create(global::Dispatch.Models.SystemLogModel log)
            {
                // The log model is the only argument, and its position matches the single type
                // listed in the lookup below.
                var arguments = new object[] { log };
                // Resolves Create(SystemLogModel) and runs it with Client; if the returned object
                // is not a Task<ApiResponse<Guid>>, the cast throws InvalidCastException.
                return ((global::System.Threading.Tasks.Task<ApiResponse<global::System.Guid>>)requestBuilder.BuildRestResultFuncForMethod("Create", new global::System.Type[] { typeof(global::Dispatch.Models.SystemLogModel) } )(Client, arguments));
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<ApiResponse<bool>> Delete(global::System.Collections.Generic.List<global::System.Guid> guids)
            {
                // The whole Guid list is one array element, so deleting three entries still means
                // one call to the request function.
                var arguments = new object[] { guids };
                // Naming List<Guid> lets the builder match this Delete by its exact parameter
                // list.
                return ((global::System.Threading.Tasks.Task<ApiResponse<bool>>)requestBuilder.BuildRestResultFuncForMethod("Delete", new global::System.Type[] { typeof(global::System.Collections.Generic.List<global::System.Guid>) } )(Client, arguments));
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.SystemLogModel>>> Get()
            {
                // Get has no parameters, so the argument array is empty.
                var arguments = new object[] { };
                // Array.Empty<Type>() asks the builder for a Get with no parameters, matching the
                // interface declaration.
                return ((global::System.Threading.Tasks.Task<ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.SystemLogModel>>>)requestBuilder.BuildRestResultFuncForMethod("Get", global::System.Array.Empty<global::System.Type>() )(Client, arguments));
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<ApiResponse<global::System.Guid>> global::Dispatch.DataAccess.ISystemLogData.Create(global::Dispatch.Models.SystemLogModel log)
            {
                // Calls made through ISystemLogData run this body, not the public Create above,
                // though both build the same request.
                var arguments = new object[] { log };
                // Same lookup and cast as the public Create; the two must be kept in step for both
                // paths to behave alike.
                return ((global::System.Threading.Tasks.Task<ApiResponse<global::System.Guid>>)requestBuilder.BuildRestResultFuncForMethod("Create", new global::System.Type[] { typeof(global::Dispatch.Models.SystemLogModel) } )(Client, arguments));
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<ApiResponse<bool>> global::Dispatch.DataAccess.ISystemLogData.Delete(global::System.Collections.Generic.List<global::System.Guid> guids)
            {
                // Bound to ISystemLogData.Delete; builds the same single-element array as the
                // public version.
                var arguments = new object[] { guids };
                // Resolved as Delete(List<Guid>) and cast to Task<ApiResponse<bool>>.
                return ((global::System.Threading.Tasks.Task<ApiResponse<bool>>)requestBuilder.BuildRestResultFuncForMethod("Delete", new global::System.Type[] { typeof(global::System.Collections.Generic.List<global::System.Guid>) } )(Client, arguments));
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.SystemLogModel>>> global::Dispatch.DataAccess.ISystemLogData.Get()
            {
                // Interface-bound Get, passing the same empty argument array as the public one.
                var arguments = new object[] { };
                // Cast to Task<ApiResponse<List<SystemLogModel>>>, the list form the interface
                // declares.
                return ((global::System.Threading.Tasks.Task<ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.SystemLogModel>>>)requestBuilder.BuildRestResultFuncForMethod("Get", global::System.Array.Empty<global::System.Type>() )(Client, arguments));
            }

        }

        /// <inheritdoc />
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::DispatchRefitInternalGenerated.Preserve]
        [global::System.Reflection.Obfuscation(Exclude = true)]
        private partial class DispatchDataAccessITowData : global::Dispatch.DataAccess.ITowData
        {
            /// <summary>
            /// Set once by the constructor; every ITowData method asks it for the request function
            /// by name and parameter types.
            /// </summary>
            private readonly IRequestBuilder requestBuilder;

            /// <summary>
            /// Handed to each request function; this class never alters it.
            /// </summary>
            public global::System.Net.Http.HttpClient Client {get;}

            /// <summary>
            /// Keeps the client and builder as given; nothing is sent until a method is called.
            /// </summary>
            public DispatchDataAccessITowData(global::System.Net.Http.HttpClient client, IRequestBuilder requestBuilder)
            {
                Client = client;
                this.requestBuilder = requestBuilder;
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<ApiResponse<int>> Create(global::Dispatch.Models.TowCreateUpdateModel tow)
            {
                // ITowData has no explicit implementations here, so interface calls land on these
                // public methods; the tow model is the only argument.
                var arguments = new object[] { tow };
                // Resolves Create(TowCreateUpdateModel) and casts to Task<ApiResponse<int>>.
                return ((global::System.Threading.Tasks.Task<ApiResponse<int>>)requestBuilder.BuildRestResultFuncForMethod("Create", new global::System.Type[] { typeof(global::Dispatch.Models.TowCreateUpdateModel) } )(Client, arguments));
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<ApiResponse<int>> CreateCommercial(global::Dispatch.Models.TowCreateUpdateModel tow)
            {
                // Takes the same model type as Create, so the tow model is again the only
                // argument.
                var arguments = new object[] { tow };
                // Only the name "CreateCommercial" separates this lookup from Create's, since both
                // list one TowCreateUpdateModel.
                return ((global::System.Threading.Tasks.Task<ApiResponse<int>>)requestBuilder.BuildRestResultFuncForMethod("CreateCommercial", new global::System.Type[] { typeof(global::Dispatch.Models.TowCreateUpdateModel) } )(Client, arguments));
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<ApiResponse<bool>> Delete(int id)
            {
                // The int id is boxed into the array; Delete(42) yields an array holding a boxed
                // 42.
                var arguments = new object[] { id };
                // typeof(int) selects Delete(int); the result is cast to Task<ApiResponse<bool>>.
                return ((global::System.Threading.Tasks.Task<ApiResponse<bool>>)requestBuilder.BuildRestResultFuncForMethod("Delete", new global::System.Type[] { typeof(int) } )(Client, arguments));
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<ApiResponse<int>> Duplicate(int id, int driverId)
            {
                // Arguments go in declaration order: Duplicate(7, 3) yields { 7, 3 }, id first and
                // driverId second.
                var arguments = new object[] { id, driverId };
                // Both entries are typeof(int), so swapping the two arguments above would still
                // pass the type match while sending the values in the wrong roles.
                return ((global::System.Threading.Tasks.Task<ApiResponse<int>>)requestBuilder.BuildRestResultFuncForMethod("Duplicate", new global::System.Type[] { typeof(int), typeof(int) } )(Client, arguments));
            }

        }

        private partial class DispatchDataAccessIScheduleEventData : global::Dispatch.DataAccess.IScheduleEventData
        {
            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<ApiResponse<bool>> AddVacation(global::Common.DTOs.ScheduleEvent.VacationDto vacation)
            {
                // Uses the same requestBuilder and Client members as the other classes; the
                // VacationDto is the single argument.
                var arguments = new object[] { vacation };
                // Resolves AddVacation(VacationDto) and casts to Task<ApiResponse<bool>>.
                return ((global::System.Threading.Tasks.Task<ApiResponse<bool>>)requestBuilder.BuildRestResultFuncForMethod("AddVacation", new global::System.Type[] { typeof(global::Common.DTOs.ScheduleEvent.VacationDto) } )(Client, arguments));
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<ApiResponse<bool>> Create(global::Common.DTOs.ScheduleEvent.ScheduleEventCreateDto scheduleEvent)
            {
                // Create, CreateMany and Update all take one ScheduleEventCreateDto, so the method
                // name is what selects the request.
                var arguments = new object[] { scheduleEvent };
                // Looked up as Create with a single ScheduleEventCreateDto parameter.
                return ((global::System.Threading.Tasks.Task<ApiResponse<bool>>)requestBuilder.BuildRestResultFuncForMethod("Create", new global::System.Type[] { typeof(global::Common.DTOs.ScheduleEvent.ScheduleEventCreateDto) } )(Client, arguments));
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<ApiResponse<bool>> CreateMany(global::Common.DTOs.ScheduleEvent.ScheduleEventCreateDto scheduleEvent)
            {
                // CreateMany takes one create DTO, not a list, so the array still holds exactly
                // one element.
                var arguments = new object[] { scheduleEvent };
                // The name "CreateMany" separates this from Create, whose type list is identical.
                return ((global::System.Threading.Tasks.Task<ApiResponse<bool>>)requestBuilder.BuildRestResultFuncForMethod("CreateMany", new global::System.Type[] { typeof(global::Common.DTOs.ScheduleEvent.ScheduleEventCreateDto) } )(Client, arguments));
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<ApiResponse<bool>> Delete(global::Common.DTOs.ScheduleEvent.ScheduleEventDeleteDto deleteDto)
            {
                // The DTO overload of Delete; the array holds the delete DTO itself.
                var arguments = new object[] { deleteDto };
                // With two Delete overloads declared, naming ScheduleEventDeleteDto is what picks
                // this one over Delete(List<int>).
                return ((global::System.Threading.Tasks.Task<ApiResponse<bool>>)requestBuilder.BuildRestResultFuncForMethod("Delete", new global::System.Type[] { typeof(global::Common.DTOs.ScheduleEvent.ScheduleEventDeleteDto) } )(Client, arguments));
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<ApiResponse<bool>> Delete(global::System.Collections.Generic.List<int> ids)
            {
                // The id-list overload; the list is a single element no matter how many ids it
                // holds.
                var arguments = new object[] { ids };
                // Naming List<int> makes the builder pick the id-list Delete instead of the DTO
                // overload with the same name.
                return ((global::System.Threading.Tasks.Task<ApiResponse<bool>>)requestBuilder.BuildRestResultFuncForMethod("Delete", new global::System.Type[] { typeof(global::System.Collections.Generic.List<int>) } )(Client, arguments));
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.ScheduleEvent.ScheduleEventDto>>> GetByDate(string date)
            {
                // The date string is passed through untouched; no parsing or format check happens
                // here.
                var arguments = new object[] { date };
                // Resolves GetByDate(string) and casts to a Task of ApiResponse wrapping a
                // ScheduleEventDto list.
                return ((global::System.Threading.Tasks.Task<ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.ScheduleEvent.ScheduleEventDto>>>)requestBuilder.BuildRestResultFuncForMethod("GetByDate", new global::System.Type[] { typeof(string) } )(Client, arguments));
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.ScheduleEvent.ScheduleEventDto>>> GetByType(global::Common.DTOs.ScheduleEvent.ScheduleEventByTypeDto scheduleEventByType)
            {
                // The filter criteria travel as one ScheduleEventByTypeDto argument.
                var arguments = new object[] { scheduleEventByType };
                // Same list result type as GetByDate, but resolved under the name GetByType.
                return ((global::System.Threading.Tasks.Task<ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.ScheduleEvent.ScheduleEventDto>>>)requestBuilder.BuildRestResultFuncForMethod("GetByType", new global::System.Type[] { typeof(global::Common.DTOs.ScheduleEvent.ScheduleEventByTypeDto) } )(Client, arguments));
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<ApiResponse<bool>> Update(global::Common.DTOs.ScheduleEvent.ScheduleEventCreateDto scheduleEvent)
            {
                // Update reuses the create DTO type, sending one ScheduleEventCreateDto like
                // Create and CreateMany.
                var arguments = new object[] { scheduleEvent };
                // The name "Update" alone separates this lookup from Create and CreateMany.
                return ((global::System.Threading.Tasks.Task<ApiResponse<bool>>)requestBuilder.BuildRestResultFuncForMethod("Update", new global::System.Type[] { typeof(global::Common.DTOs.ScheduleEvent.ScheduleEventCreateDto) } )(Client, arguments));
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<ApiResponse<bool>> UpdateMany(global::System.Collections.Generic.List<global::Common.DTOs.ScheduleEvent.ScheduleEventDto> scheduleEvents)
            {
                // Unlike CreateMany, UpdateMany takes a list of ScheduleEventDto; the list is
                // still a single array element.
                var arguments = new object[] { scheduleEvents };
                // The type array names List<ScheduleEventDto>, matching the declared parameter
                // exactly.
                return ((global::System.Threading.Tasks.Task<ApiResponse<bool>>)requestBuilder.BuildRestResultFuncForMethod("UpdateMany", new global::System.Type[] { typeof(global::System.Collections.Generic.List<global::Common.DTOs.ScheduleEvent.ScheduleEventDto>) } )(Client, arguments));
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<ApiResponse<bool>> global::Dispatch.DataAccess.IScheduleEventData.AddVacation(global::Common.DTOs.ScheduleEvent.VacationDto vacation)
            {
                // Calls through IScheduleEventData run this body rather than the public
                // AddVacation above.
                var arguments = new object[] { vacation };
                // Identical lookup to the public version, so both paths send the same request.
                return ((global::System.Threading.Tasks.Task<ApiResponse<bool>>)requestBuilder.BuildRestResultFuncForMethod("AddVacation", new global::System.Type[] { typeof(global::Common.DTOs.ScheduleEvent.VacationDto) } )(Client, arguments));
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<ApiResponse<bool>> global::Dispatch.DataAccess.IScheduleEventData.Create(global::Common.DTOs.ScheduleEvent.ScheduleEventCreateDto scheduleEvent)
            {
                // Interface-bound Create; it packs the DTO exactly as the public method does.
                var arguments = new object[] { scheduleEvent };
                // Keep this name and type list identical to the public Create, or class and
                // interface callers would hit different requests.
                return ((global::System.Threading.Tasks.Task<ApiResponse<bool>>)requestBuilder.BuildRestResultFuncForMethod("Create", new global::System.Type[] { typeof(global::Common.DTOs.ScheduleEvent.ScheduleEventCreateDto) } )(Client, arguments));
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<ApiResponse<bool>> global::Dispatch.DataAccess.IScheduleEventData.CreateMany(global::Common.DTOs.ScheduleEvent.ScheduleEventCreateDto scheduleEvent)
            {
                // Interface-bound CreateMany, again with one DTO rather than a list.
                var arguments = new object[] { scheduleEvent };
                // Resolved by the name "CreateMany" with the create DTO type.
                return ((global::System.Threading.Tasks.Task<ApiResponse<bool>>)requestBuilder.BuildRestResultFuncForMethod("CreateMany", new global::System.Type[] { typeof(global::Common.DTOs.ScheduleEvent.ScheduleEventCreateDto) } )(Client, arguments));
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<ApiResponse<bool>> global::Dispatch.DataAccess.IScheduleEventData.Delete(global::Common.DTOs.ScheduleEvent.ScheduleEventDeleteDto deleteDto)
            {
                // Explicit form of the DTO Delete overload; interface calls with a
                // ScheduleEventDeleteDto are bound here at compile time.
                var arguments = new object[] { deleteDto };
                // The ScheduleEventDeleteDto type entry keeps this apart from the id-list Delete
                // below.
                return ((global::System.Threading.Tasks.Task<ApiResponse<bool>>)requestBuilder.BuildRestResultFuncForMethod("Delete", new global::System.Type[] { typeof(global::Common.DTOs.ScheduleEvent.ScheduleEventDeleteDto) } )(Client, arguments));
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<ApiResponse<bool>> global::Dispatch.DataAccess.IScheduleEventData.Delete(global::System.Collections.Generic.List<int> ids)
            {
                // Explicit form of the id-list overload; C# overload resolution on the interface
                // chooses it for List<int> arguments.
                var arguments = new object[] { ids };
                // Looked up as Delete(List<int>), the same as the public id-list version.
                return ((global::System.Threading.Tasks.Task<ApiResponse<bool>>)requestBuilder.BuildRestResultFuncForMethod("Delete", new global::System.Type[] { typeof(global::System.Collections.Generic.List<int>) } )(Client, arguments));
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.ScheduleEvent.ScheduleEventDto>>> global::Dispatch.DataAccess.IScheduleEventData.GetByDate(string date)
            {
                // Interface-bound GetByDate; the string goes through unchanged.
                var arguments = new object[] { date };
                // Cast to the same ScheduleEventDto list Task as the public GetByDate.
                return ((global::System.Threading.Tasks.Task<ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.ScheduleEvent.ScheduleEventDto>>>)requestBuilder.BuildRestResultFuncForMethod("GetByDate", new global::System.Type[] { typeof(string) } )(Client, arguments));
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.ScheduleEvent.ScheduleEventDto>>> global::Dispatch.DataAccess.IScheduleEventData.GetByType(global::Common.DTOs.ScheduleEvent.ScheduleEventByTypeDto scheduleEventByType)
            {
                // Interface-bound GetByType with the filter DTO as its only argument.
                var arguments = new object[] { scheduleEventByType };
                // Resolved as GetByType(ScheduleEventByTypeDto).
                return ((global::System.Threading.Tasks.Task<ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.ScheduleEvent.ScheduleEventDto>>>)requestBuilder.BuildRestResultFuncForMethod("GetByType", new global::System.Type[] { typeof(global::Common.DTOs.ScheduleEvent.ScheduleEventByTypeDto) } )(Client, arguments));
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<ApiResponse<bool>> global::Dispatch.DataAccess.IScheduleEventData.Update(global::Common.DTOs.ScheduleEvent.ScheduleEventCreateDto scheduleEvent)
            {
                // Interface-bound Update sending one create DTO.
                var arguments = new object[] { scheduleEvent };
                // Name "Update" with the create DTO type, as in the public method.
                return ((global::System.Threading.Tasks.Task<ApiResponse<bool>>)requestBuilder.BuildRestResultFuncForMethod("Update", new global::System.Type[] { typeof(global::Common.DTOs.ScheduleEvent.ScheduleEventCreateDto) } )(Client, arguments));
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<ApiResponse<bool>> global::Dispatch.DataAccess.IScheduleEventData.UpdateMany(global::System.Collections.Generic.List<global::Common.DTOs.ScheduleEvent.ScheduleEventDto> scheduleEvents)
            {
                // Interface-bound UpdateMany; the list is one array element.
                var arguments = new object[] { scheduleEvents };
                // Resolved as UpdateMany(List<ScheduleEventDto>) and cast to
                // Task<ApiResponse<bool>>.
                return ((global::System.Threading.Tasks.Task<ApiResponse<bool>>)requestBuilder.BuildRestResultFuncForMethod("UpdateMany", new global::System.Type[] { typeof(global::System.Collections.Generic.List<global::Common.DTOs.ScheduleEvent.ScheduleEventDto>) } )(Client, arguments));
            }

        }

        /// <inheritdoc />
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::DispatchRefitInternalGenerated.Preserve]
        [global::System.Reflection.Obfuscation(Exclude = true)]
        private class DispatchDataAccessISignData : global::Dispatch.DataAccess.ISignData
        {
            /// <summary>
            /// Set once in the constructor and used by every ISignData method to find its request
            /// function.
            /// </summary>
            private readonly IRequestBuilder requestBuilder;

            /// <summary>
            /// The HttpClient passed to each request function.
            /// </summary>
            public global::System.Net.Http.HttpClient Client {get;}

            /// <summary>
            /// Stores the client and builder unchanged; no request is made until a method runs.
            /// </summary>
            public DispatchDataAccessISignData(global::System.Net.Http.HttpClient client, IRequestBuilder requestBuilder)
            {
                Client = client;
                this.requestBuilder = requestBuilder;
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<ApiResponse<int>> Create(global::Dispatch.Models.SignCreateUpdateModel sign)
            {
                // The sign model is the sole argument; Update takes the same type, so the name
                // string tells them apart.
                var arguments = new object[] { sign };
                // Resolves Create(SignCreateUpdateModel) and casts to Task<ApiResponse<int>>.
                return ((global::System.Threading.Tasks.Task<ApiResponse<int>>)requestBuilder.BuildRestResultFuncForMethod("Create", new global::System.Type[] { typeof(global::Dispatch.Models.SignCreateUpdateModel) } )(Client, arguments));
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<ApiResponse<bool>> Delete(int id)
            {
                // Boxes the id; Delete(12) yields an array holding 12.
                var arguments = new object[] { id };
                // typeof(int) matches Delete(int); result cast to Task<ApiResponse<bool>>.
                return ((global::System.Threading.Tasks.Task<ApiResponse<bool>>)requestBuilder.BuildRestResultFuncForMethod("Delete", new global::System.Type[] { typeof(int) } )(Client, arguments));
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<ApiResponse<global::Common.DTOs.Sign.SignDetailDto>> Get(int id)
            {
                // Get also takes a single int, so only the name "Get" keeps its lookup apart from
                // Delete's.
                var arguments = new object[] { id };
                // Cast to Task<ApiResponse<SignDetailDto>>, a detail DTO rather than the SignModel
                // the list methods return.
                return ((global::System.Threading.Tasks.Task<ApiResponse<global::Common.DTOs.Sign.SignDetailDto>>)requestBuilder.BuildRestResultFuncForMethod("Get", new global::System.Type[] { typeof(int) } )(Client, arguments));
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.SignModel>>> GetActive(global::System.Collections.Generic.List<int> locations)
            {
                // The location id list is one argument; an empty list is passed along as is.
                var arguments = new object[] { locations };
                // Resolves GetActive(List<int>) and casts to a Task wrapping a SignModel list.
                return ((global::System.Threading.Tasks.Task<ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.SignModel>>>)requestBuilder.BuildRestResultFuncForMethod("GetActive", new global::System.Type[] { typeof(global::System.Collections.Generic.List<int>) } )(Client, arguments));
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.SignModel>>> GetCompleted(global::System.Collections.Generic.List<int> locations, int count)
            {
                // Two arguments in declaration order: locations 1 and 2 with count 50 give an
                // array of that list followed by 50.
                var arguments = new object[] { locations, count };
                // The type array lists List<int> then int, the same order as the arguments.
                return ((global::System.Threading.Tasks.Task<ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.SignModel>>>)requestBuilder.BuildRestResultFuncForMethod("GetCompleted", new global::System.Type[] { typeof(global::System.Collections.Generic.List<int>), typeof(int) } )(Client, arguments));
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.SignModel>>> SearchCompleted(global::System.Collections.Generic.List<int> locations, string searchTerm)
            {
                // Locations first, search term second; a null or empty term is passed through
                // without checks.
                var arguments = new object[] { locations, searchTerm };
                // List<int> and string select SearchCompleted; the result is the same SignModel
                // list Task as the other list methods.
                return ((global::System.Threading.Tasks.Task<ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.SignModel>>>)requestBuilder.BuildRestResultFuncForMethod("SearchCompleted", new global::System.Type[] { typeof(global::System.Collections.Generic.List<int>), typeof(string) } )(Client, arguments));
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<ApiResponse<bool>> Update(global::Dispatch.Models.SignCreateUpdateModel sign)
            {
                // Update sends the same model type as Create.
                var arguments = new object[] { sign };
                // Resolved by the name "Update"; the bool result comes back wrapped in
                // ApiResponse.
                return ((global::System.Threading.Tasks.Task<ApiResponse<bool>>)requestBuilder.BuildRestResultFuncForMethod("Update", new global::System.Type[] { typeof(global::Dispatch.Models.SignCreateUpdateModel) } )(Client, arguments));
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<ApiResponse<int>> global::Dispatch.DataAccess.ISignData.Create(global::Dispatch.Models.SignCreateUpdateModel sign)
            {
                // Calls through ISignData run this body rather than the public Create.
                var arguments = new object[] { sign };
                // Same lookup and int result cast as the public Create.
                return ((global::System.Threading.Tasks.Task<ApiResponse<int>>)requestBuilder.BuildRestResultFuncForMethod("Create", new global::System.Type[] { typeof(global::Dispatch.Models.SignCreateUpdateModel) } )(Client, arguments));
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<ApiResponse<bool>> global::Dispatch.DataAccess.ISignData.Delete(int id)
            {
                // Interface-bound Delete; the boxed id is the only element.
                var arguments = new object[] { id };
                // Resolved as Delete(int), matching the public version.
                return ((global::System.Threading.Tasks.Task<ApiResponse<bool>>)requestBuilder.BuildRestResultFuncForMethod("Delete", new global::System.Type[] { typeof(int) } )(Client, arguments));
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<ApiResponse<global::Common.DTOs.Sign.SignDetailDto>> global::Dispatch.DataAccess.ISignData.Get(int id)
            {
                // Interface-bound Get for one sign's detail by id.
                var arguments = new object[] { id };
                // Cast to Task<ApiResponse<SignDetailDto>> as in the public Get.
                return ((global::System.Threading.Tasks.Task<ApiResponse<global::Common.DTOs.Sign.SignDetailDto>>)requestBuilder.BuildRestResultFuncForMethod("Get", new global::System.Type[] { typeof(int) } )(Client, arguments));
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.SignModel>>> global::Dispatch.DataAccess.ISignData.GetActive(global::System.Collections.Generic.List<int> locations)
            {
                // Interface-bound GetActive with the location list as its one argument.
                var arguments = new object[] { locations };
                // Resolved as GetActive(List<int>).
                return ((global::System.Threading.Tasks.Task<ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.SignModel>>>)requestBuilder.BuildRestResultFuncForMethod("GetActive", new global::System.Type[] { typeof(global::System.Collections.Generic.List<int>) } )(Client, arguments));
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.SignModel>>> global::Dispatch.DataAccess.ISignData.GetCompleted(global::System.Collections.Generic.List<int> locations, int count)
            {
                // Interface-bound GetCompleted; locations and count keep their declared order.
                var arguments = new object[] { locations, count };
                // List<int> then int, matching the two arguments.
                return ((global::System.Threading.Tasks.Task<ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.SignModel>>>)requestBuilder.BuildRestResultFuncForMethod("GetCompleted", new global::System.Type[] { typeof(global::System.Collections.Generic.List<int>), typeof(int) } )(Client, arguments));
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.SignModel>>> global::Dispatch.DataAccess.ISignData.SearchCompleted(global::System.Collections.Generic.List<int> locations, string searchTerm)
            {
                // Interface-bound SearchCompleted; locations then search term.
                var arguments = new object[] { locations, searchTerm };
                // List<int> then string, matching the two arguments.
                return ((global::System.Threading.Tasks.Task<ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.SignModel>>>)requestBuilder.BuildRestResultFuncForMethod("SearchCompleted", new global::System.Type[] { typeof(global::System.Collections.Generic.List<int>), typeof(string) } )(Client, arguments));
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<ApiResponse<bool>> global::Dispatch.DataAccess.ISignData.Update(global::Dispatch.Models.SignCreateUpdateModel sign)
            {
                // Interface-bound Update with the sign model as its one argument.
                var arguments = new object[] { sign };
                // Resolved as Update(SignCreateUpdateModel) and cast to Task<ApiResponse<bool>>.
                return ((global::System.Threading.Tasks.Task<ApiResponse<bool>>)requestBuilder.BuildRestResultFuncForMethod("Update", new global::System.Type[] { typeof(global::Dispatch.Models.SignCreateUpdateModel) } )(Client, arguments));
            }

        }

        /// <inheritdoc />
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::DispatchRefitInternalGenerated.Preserve]
        [global::System.Reflection.Obfuscation(Exclude = true)]
        private class DispatchDataAccessISentFormData : global::Dispatch.DataAccess.ISentFormData
        {
            /// <summary>
            /// Set once in the constructor and used by every ISentFormData method to look up its
            /// request function.
            /// </summary>
            private readonly IRequestBuilder requestBuilder;

            /// <summary>
            /// The HttpClient each request function is invoked with.
            /// </summary>
            public global::System.Net.Http.HttpClient Client {get;}

            /// <summary>
            /// Keeps both dependencies as passed; nothing is sent at construction.
            /// </summary>
            public DispatchDataAccessISentFormData(global::System.Net.Http.HttpClient client, IRequestBuilder requestBuilder)
            {
                Client = client;
                this.requestBuilder = requestBuilder;
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<ApiResponse<int>> Create(global::Common.DTOs.Form.SentFormDto sentForm)
            {
                // The sent form DTO is the only argument.
                var arguments = new object[] { sentForm };
                // Resolves Create(SentFormDto); the response body is read as an int.
                return ((global::System.Threading.Tasks.Task<ApiResponse<int>>)requestBuilder.BuildRestResultFuncForMethod("Create", new global::System.Type[] { typeof(global::Common.DTOs.Form.SentFormDto) } )(Client, arguments));
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<ApiResponse<bool>> Delete(global::System.Collections.Generic.List<int> ids)
            {
                // The id list is a single element however many ids it holds.
                var arguments = new object[] { ids };
                // Resolved as Delete(List<int>) and cast to Task<ApiResponse<bool>>.
                return ((global::System.Threading.Tasks.Task<ApiResponse<bool>>)requestBuilder.BuildRestResultFuncForMethod("Delete", new global::System.Type[] { typeof(global::System.Collections.Generic.List<int>) } )(Client, arguments));
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.Form.SentFormDto>>> GetByLocations(global::System.Collections.Generic.List<int> locations)
            {
                // The location list is one argument; an empty list is passed unchanged.
                var arguments = new object[] { locations };
                // Resolves GetByLocations(List<int>) and casts to a Task wrapping a SentFormDto
                // list.
                return ((global::System.Threading.Tasks.Task<ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.Form.SentFormDto>>>)requestBuilder.BuildRestResultFuncForMethod("GetByLocations", new global::System.Type[] { typeof(global::System.Collections.Generic.List<int>) } )(Client, arguments));
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<ApiResponse<int>> global::Dispatch.DataAccess.ISentFormData.Create(global::Common.DTOs.Form.SentFormDto sentForm)
            {
                // Calls through ISentFormData run this body rather than the public Create.
                var arguments = new object[] { sentForm };
                // Same lookup and int cast as the public Create.
                return ((global::System.Threading.Tasks.Task<ApiResponse<int>>)requestBuilder.BuildRestResultFuncForMethod("Create", new global::System.Type[] { typeof(global::Common.DTOs.Form.SentFormDto) } )(Client, arguments));
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<ApiResponse<bool>> global::Dispatch.DataAccess.ISentFormData.Delete(global::System.Collections.Generic.List<int> ids)
            {
                // Interface-bound Delete with the id list as its one argument.
                var arguments = new object[] { ids };
                // Resolved as Delete(List<int>), matching the public version.
                return ((global::System.Threading.Tasks.Task<ApiResponse<bool>>)requestBuilder.BuildRestResultFuncForMethod("Delete", new global::System.Type[] { typeof(global::System.Collections.Generic.List<int>) } )(Client, arguments));
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.Form.SentFormDto>>> global::Dispatch.DataAccess.ISentFormData.GetByLocations(global::System.Collections.Generic.List<int> locations)
            {
                // Interface-bound GetByLocations with the location list as its one argument.
                var arguments = new object[] { locations };
                // Cast to the same SentFormDto list Task as the public GetByLocations.
                return ((global::System.Threading.Tasks.Task<ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.Form.SentFormDto>>>)requestBuilder.BuildRestResultFuncForMethod("GetByLocations", new global::System.Type[] { typeof(global::System.Collections.Generic.List<int>) } )(Client, arguments));
            }

        }
    }
}
