/*
 * Implements several data-access interfaces as HTTP clients by handing every call to Refit's
 * IRequestBuilder. Each method boxes its arguments into an object array in declared parameter
 * order and asks the builder for a delegate that matches the method name and parameter types. It
 * then invokes that delegate with the instance's HttpClient and casts the result to the declared
 * Task<ApiResponse<T>>. Each class keeps a client and a builder, set in its constructor and read
 * on every call, and the classes share no state with each other. Most operations appear twice, as
 * a public member and as an explicit interface implementation with an identical body.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Net.Http;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.ComponentModel;
using System.Net.Http.Headers;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using System.Collections.Concurrent;
using System.Buffers;
using System.IO;
using System.IO.Pipelines;
using System.Buffers.Text;
using DispatchRefitInternalGenerated;
#pragma warning disable
namespace Refit.Implementation {
    static partial class GeneratedDispatch {
        // Dispatch.DataAccess.IPropertyManagementData
        partial class DispatchDataAccessIPropertyManagementData : global::Dispatch.DataAccess.IPropertyManagementData
        {

            /// <inheritdoc />
            public Task<ApiResponse<int>> Create(global::Dispatch.Models.PropertyManagementModel propertyManagement)
            {
                // Arguments go into the array in the same order as the Type array passed below.
                // The builder pairs values with parameters by position, so reordering one list
                // without the other would bind values to the wrong parameters.
                var arguments = new object[] { propertyManagement };
                // Refit's builder resolves the interface method named "Create" whose parameter
                // types match this array and returns a delegate, which is invoked at once with the
                // client and the arguments. The cast must match what that delegate produces for
                // this return type, or it throws InvalidCastException at runtime.
                return (Task<ApiResponse<int>>) requestBuilder.BuildRestResultFuncForMethod("Create", new Type[] { typeof(global::Dispatch.Models.PropertyManagementModel) })(Client, arguments);
            }

            /// <inheritdoc />
            public Task<ApiResponse<global::Dispatch.Models.PropertyManagementModel>> Get(int id)
            {
                // The int id is boxed into the object array, and the builder reads it back by
                // position when it builds the request.
                var arguments = new object[] { id };
                // The Type array comes from declared types and not from the arguments' runtime
                // types, so the lookup is the same whatever value id holds.
                return (Task<ApiResponse<global::Dispatch.Models.PropertyManagementModel>>) requestBuilder.BuildRestResultFuncForMethod("Get", new Type[] { typeof(int) })(Client, arguments);
            }

            /// <inheritdoc />
            public Task<ApiResponse<List<global::Dispatch.Models.PropertyManagementNameModel>>> GetByLocation(List<int> locations, bool includeInactive)
            {
                // Both the list and the flag go into one array. A null list is stored as null and
                // still reaches the builder, because the lookup uses typeof rather than the value.
                var arguments = new object[] { locations, includeInactive };
                // The two Type entries select the GetByLocation(List<int>, bool) signature. The
                // result is a list of name models wrapped in an ApiResponse.
                return (Task<ApiResponse<List<global::Dispatch.Models.PropertyManagementNameModel>>>) requestBuilder.BuildRestResultFuncForMethod("GetByLocation", new Type[] { typeof(List<int>), typeof(bool) })(Client, arguments);
            }

            /// <inheritdoc />
            public Task<ApiResponse<bool>> Merge(List<int> propertyMgmtIds)
            {
                // The id list is passed as a single argument, so the array has length one however
                // many ids the list holds; ids 4, 7 and 9 still give arguments.Length == 1.
                var arguments = new object[] { propertyMgmtIds };
                // Merge reports its outcome as ApiResponse<bool>, and this cast target has to stay
                // in step with the interface's declared return type.
                return (Task<ApiResponse<bool>>) requestBuilder.BuildRestResultFuncForMethod("Merge", new Type[] { typeof(List<int>) })(Client, arguments);
            }

            /// <inheritdoc />
            public Task<ApiResponse<List<global::Dispatch.Models.PropertyManagementNameModel>>> SearchNames(List<int> locations, string searchTerm, bool includeInactive)
            {
                // The three values, in the order locations, searchTerm, includeInactive, must line
                // up with the three Type entries below. A null or empty searchTerm is passed
                // through unchanged.
                var arguments = new object[] { locations, searchTerm, includeInactive };
                // The (List<int>, string, bool) signature picks SearchNames; the delegate's task
                // yields a list of name models.
                return (Task<ApiResponse<List<global::Dispatch.Models.PropertyManagementNameModel>>>) requestBuilder.BuildRestResultFuncForMethod("SearchNames", new Type[] { typeof(List<int>), typeof(string), typeof(bool) })(Client, arguments);
            }

            /// <inheritdoc />
            public Task<ApiResponse<bool>> Update(global::Dispatch.Models.PropertyManagementModel propertyManagement)
            {
                // The whole model object is the only argument, so the builder receives the
                // reference the caller passed.
                var arguments = new object[] { propertyManagement };
                // Update returns ApiResponse<bool> while Create returns ApiResponse<int>, so each
                // cast follows its own method's declared result and cannot be copied between them.
                return (Task<ApiResponse<bool>>) requestBuilder.BuildRestResultFuncForMethod("Update", new Type[] { typeof(global::Dispatch.Models.PropertyManagementModel) })(Client, arguments);
            }

            /// <inheritdoc />
            Task<ApiResponse<int>> global::Dispatch.DataAccess.IPropertyManagementData.AddEmailAddressToAllAccounts(int id, string email)
            {
                // AddEmailAddressToAllAccounts has no public counterpart in this class, so callers
                // reach it only through an IPropertyManagementData reference and not through the
                // concrete type.
                var arguments = new object[] { id, email };
                // id and email map to typeof(int) and typeof(string) in that order. The int result
                // type comes from the interface declaration.
                return (Task<ApiResponse<int>>) requestBuilder.BuildRestResultFuncForMethod("AddEmailAddressToAllAccounts", new Type[] { typeof(int), typeof(string) })(Client, arguments);
            }

            /// <inheritdoc />
            Task<ApiResponse<int>> global::Dispatch.DataAccess.IPropertyManagementData.Create(global::Dispatch.Models.PropertyManagementModel propertyManagement)
            {
                // This explicit implementation runs whenever the object is called through the
                // interface. Its body repeats the public Create, so a change to one must be copied
                // to the other or the two call paths would send different requests.
                var arguments = new object[] { propertyManagement };
                // Same lookup as the public Create: name "Create" with one PropertyManagementModel
                // parameter.
                return (Task<ApiResponse<int>>) requestBuilder.BuildRestResultFuncForMethod("Create", new Type[] { typeof(global::Dispatch.Models.PropertyManagementModel) })(Client, arguments);
            }

            /// <inheritdoc />
            Task<ApiResponse<global::Dispatch.Models.PropertyManagementModel>> global::Dispatch.DataAccess.IPropertyManagementData.Get(int id)
            {
                var arguments = new object[] { id };
                // Calls through the interface land here and not in the public Get, but both bind
                // the same interface method because the name and Type array are identical.
                return (Task<ApiResponse<global::Dispatch.Models.PropertyManagementModel>>) requestBuilder.BuildRestResultFuncForMethod("Get", new Type[] { typeof(int) })(Client, arguments);
            }

            /// <inheritdoc />
            Task<ApiResponse<List<global::Dispatch.Models.PropertyManagementNameModel>>> global::Dispatch.DataAccess.IPropertyManagementData.GetByLocation(List<int> locations, bool includeInactive)
            {
                var arguments = new object[] { locations, includeInactive };
                // This mirrors the public GetByLocation; the name and Type array must stay
                // identical between the two.
                return (Task<ApiResponse<List<global::Dispatch.Models.PropertyManagementNameModel>>>) requestBuilder.BuildRestResultFuncForMethod("GetByLocation", new Type[] { typeof(List<int>), typeof(bool) })(Client, arguments);
            }

            /// <inheritdoc />
            Task<ApiResponse<bool>> global::Dispatch.DataAccess.IPropertyManagementData.Merge(List<int> propertyMgmtIds)
            {
                var arguments = new object[] { propertyMgmtIds };
                // The interface path for Merge, with the same single-list argument and bool result
                // as the public member.
                return (Task<ApiResponse<bool>>) requestBuilder.BuildRestResultFuncForMethod("Merge", new Type[] { typeof(List<int>) })(Client, arguments);
            }

            /// <inheritdoc />
            Task<ApiResponse<List<global::Dispatch.Models.PropertyManagementNameModel>>> global::Dispatch.DataAccess.IPropertyManagementData.SearchNames(List<int> locations, string searchTerm, bool includeInactive)
            {
                var arguments = new object[] { locations, searchTerm, includeInactive };
                // The interface path for SearchNames, where the argument order again matters for
                // binding.
                return (Task<ApiResponse<List<global::Dispatch.Models.PropertyManagementNameModel>>>) requestBuilder.BuildRestResultFuncForMethod("SearchNames", new Type[] { typeof(List<int>), typeof(string), typeof(bool) })(Client, arguments);
            }

            /// <inheritdoc />
            Task<ApiResponse<bool>> global::Dispatch.DataAccess.IPropertyManagementData.Update(global::Dispatch.Models.PropertyManagementModel propertyManagement)
            {
                var arguments = new object[] { propertyManagement };
                // The interface path for Update, which is dispatched exactly like the public
                // member.
                return (Task<ApiResponse<bool>>) requestBuilder.BuildRestResultFuncForMethod("Update", new Type[] { typeof(global::Dispatch.Models.PropertyManagementModel) })(Client, arguments);
            }
        }
        
        // Dispatch.DataAccess.IRecurringTaskData
        [ExcludeFromCodeCoverage]
        [DebuggerNonUserCode]
        [Preserve]
        [global::System.Reflection.Obfuscation(Exclude=true)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        class DispatchDataAccessIRecurringTaskData : global::Dispatch.DataAccess.IRecurringTaskData
        {

            /// <summary>
            /// The request builder is held for the lifetime of the instance. Each method calls it
            /// on every invocation instead of keeping delegates in fields.
            /// </summary>
            private readonly IRequestBuilder requestBuilder;

            /// <inheritdoc />
            public System.Net.Http.HttpClient Client { get; }

            /// <inheritdoc />
            public DispatchDataAccessIRecurringTaskData(System.Net.Http.HttpClient client, IRequestBuilder requestBuilder)
            {
                // The client and builder are stored as given and never replaced, so every request
                // from this instance goes through the same HttpClient and its configured base
                // address and default headers.
                Client = client;
                this.requestBuilder = requestBuilder;
            }

            /// <inheritdoc />
            public Task<ApiResponse<int>> Create(global::Dispatch.Models.RecurringTasks.RecurringTaskModel task)
            {
                var arguments = new object[] { task };
                // A RecurringTaskModel goes in as the one argument, and the created item's int
                // result comes back in the ApiResponse.
                return (Task<ApiResponse<int>>) requestBuilder.BuildRestResultFuncForMethod("Create", new Type[] { typeof(global::Dispatch.Models.RecurringTasks.RecurringTaskModel) })(Client, arguments);
            }

            /// <inheritdoc />
            public Task<ApiResponse<bool>> Delete(int id)
            {
                var arguments = new object[] { id };
                // Delete takes one int id and reports success as bool.
                return (Task<ApiResponse<bool>>) requestBuilder.BuildRestResultFuncForMethod("Delete", new Type[] { typeof(int) })(Client, arguments);
            }

            /// <inheritdoc />
            public Task<ApiResponse<List<global::Dispatch.Models.RecurringTasks.RecurringTaskModel>>> Get(List<int> locations)
            {
                // Get(List<int>) and Get(int) share the name "Get". The one-entry Type array,
                // List<int> here, is what tells the builder which overload to bind.
                var arguments = new object[] { locations };
                return (Task<ApiResponse<List<global::Dispatch.Models.RecurringTasks.RecurringTaskModel>>>) requestBuilder.BuildRestResultFuncForMethod("Get", new Type[] { typeof(List<int>) })(Client, arguments);
            }

            /// <inheritdoc />
            public Task<ApiResponse<global::Dispatch.Models.RecurringTasks.RecurringTaskModel>> Get(int id)
            {
                // typeof(int) picks the single-id overload. With a different Type the builder
                // would bind the other overload, whose result type does not match this cast.
                var arguments = new object[] { id };
                return (Task<ApiResponse<global::Dispatch.Models.RecurringTasks.RecurringTaskModel>>) requestBuilder.BuildRestResultFuncForMethod("Get", new Type[] { typeof(int) })(Client, arguments);
            }

            /// <inheritdoc />
            public Task<ApiResponse<bool>> Update(global::Dispatch.Models.RecurringTasks.RecurringTaskModel task)
            {
                var arguments = new object[] { task };
                // The model is passed by reference as the sole argument, and the outcome is a
                // bool.
                return (Task<ApiResponse<bool>>) requestBuilder.BuildRestResultFuncForMethod("Update", new Type[] { typeof(global::Dispatch.Models.RecurringTasks.RecurringTaskModel) })(Client, arguments);
            }

            /// <inheritdoc />
            Task<ApiResponse<int>> global::Dispatch.DataAccess.IRecurringTaskData.Create(global::Dispatch.Models.RecurringTasks.RecurringTaskModel task)
            {
                var arguments = new object[] { task };
                // The interface path for Create, dispatched the same way as the public member.
                return (Task<ApiResponse<int>>) requestBuilder.BuildRestResultFuncForMethod("Create", new Type[] { typeof(global::Dispatch.Models.RecurringTasks.RecurringTaskModel) })(Client, arguments);
            }

            /// <inheritdoc />
            Task<ApiResponse<bool>> global::Dispatch.DataAccess.IRecurringTaskData.Delete(int id)
            {
                var arguments = new object[] { id };
                // The interface path for Delete, with the same one-int Type array.
                return (Task<ApiResponse<bool>>) requestBuilder.BuildRestResultFuncForMethod("Delete", new Type[] { typeof(int) })(Client, arguments);
            }

            /// <inheritdoc />
            Task<ApiResponse<List<global::Dispatch.Models.RecurringTasks.RecurringTaskModel>>> global::Dispatch.DataAccess.IRecurringTaskData.Get(List<int> locations)
            {
                var arguments = new object[] { locations };
                // The list overload is reached through the interface by the same List<int> Type
                // entry as the public version.
                return (Task<ApiResponse<List<global::Dispatch.Models.RecurringTasks.RecurringTaskModel>>>) requestBuilder.BuildRestResultFuncForMethod("Get", new Type[] { typeof(List<int>) })(Client, arguments);
            }

            /// <inheritdoc />
            Task<ApiResponse<global::Dispatch.Models.RecurringTasks.RecurringTaskModel>> global::Dispatch.DataAccess.IRecurringTaskData.Get(int id)
            {
                var arguments = new object[] { id };
                // The single-id overload is reached through the interface, and its typeof(int)
                // keeps it apart from the list overload.
                return (Task<ApiResponse<global::Dispatch.Models.RecurringTasks.RecurringTaskModel>>) requestBuilder.BuildRestResultFuncForMethod("Get", new Type[] { typeof(int) })(Client, arguments);
            }

            /// <inheritdoc />
            Task<ApiResponse<bool>> global::Dispatch.DataAccess.IRecurringTaskData.Update(global::Dispatch.Models.RecurringTasks.RecurringTaskModel task)
            {
                var arguments = new object[] { task };
                // The interface path for Update, whose body must stay in step with the public
                // Update.
                return (Task<ApiResponse<bool>>) requestBuilder.BuildRestResultFuncForMethod("Update", new Type[] { typeof(global::Dispatch.Models.RecurringTasks.RecurringTaskModel) })(Client, arguments);
            }
        }
        
        // Dispatch.DataAccess.IResidentData
        [ExcludeFromCodeCoverage]
        [DebuggerNonUserCode]
        [Preserve]
        [global::System.Reflection.Obfuscation(Exclude=true)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        class DispatchDataAccessIResidentData : global::Dispatch.DataAccess.IResidentData
        {

            /// <summary>
            /// The builder is set once by the constructor and used by every method of this class.
            /// </summary>
            private readonly IRequestBuilder requestBuilder;

            /// <inheritdoc />
            public System.Net.Http.HttpClient Client { get; }

            /// <inheritdoc />
            public DispatchDataAccessIResidentData(System.Net.Http.HttpClient client, IRequestBuilder requestBuilder)
            {
                // The client comes first and the builder second, matching the other classes'
                // constructors.
                Client = client;
                this.requestBuilder = requestBuilder;
            }

            /// <inheritdoc />
            public Task<ApiResponse<int>> Create(global::Dispatch.Models.Visitor_Call.ResidentCreateModel resident)
            {
                var arguments = new object[] { resident };
                // Create takes a ResidentCreateModel but Update takes a ResidentModel, so each
                // Type array names its own model type.
                return (Task<ApiResponse<int>>) requestBuilder.BuildRestResultFuncForMethod("Create", new Type[] { typeof(global::Dispatch.Models.Visitor_Call.ResidentCreateModel) })(Client, arguments);
            }

            /// <inheritdoc />
            public Task<ApiResponse<bool>> Delete(int id)
            {
                var arguments = new object[] { id };
                // Delete for residents takes a single id, unlike the restricted-resident Delete,
                // which also takes a userId.
                return (Task<ApiResponse<bool>>) requestBuilder.BuildRestResultFuncForMethod("Delete", new Type[] { typeof(int) })(Client, arguments);
            }

            /// <inheritdoc />
            public Task<ApiResponse<global::Dispatch.Models.ResidentModel>> Get(int id)
            {
                var arguments = new object[] { id };
                // Get returns a single ResidentModel for one int id.
                return (Task<ApiResponse<global::Dispatch.Models.ResidentModel>>) requestBuilder.BuildRestResultFuncForMethod("Get", new Type[] { typeof(int) })(Client, arguments);
            }

            /// <inheritdoc />
            public Task<ApiResponse<global::Dispatch.Models.ResidentModel>> GetByAddress(global::Dispatch.Models.Visitor_Call.ResidentByAddressModel resident)
            {
                // GetByAddress is overloaded. This one takes one ResidentByAddressModel and
                // returns one ResidentModel, while the (int, string) overload returns a list of
                // ResidentListDto.
                var arguments = new object[] { resident };
                return (Task<ApiResponse<global::Dispatch.Models.ResidentModel>>) requestBuilder.BuildRestResultFuncForMethod("GetByAddress", new Type[] { typeof(global::Dispatch.Models.Visitor_Call.ResidentByAddressModel) })(Client, arguments);
            }

            /// <inheritdoc />
            public Task<ApiResponse<List<Common.DTOs.Visitor.ResidentListDto>>> GetByAddress(int addressId, string unit)
            {
                // addressId and unit map to typeof(int) and typeof(string) in that order; for
                // address 12 and unit "4B" the array is { 12, "4B" }, with 12 boxed.
                var arguments = new object[] { addressId, unit };
                // The (int, string) Type array selects the list-returning overload of
                // GetByAddress.
                return (Task<ApiResponse<List<Common.DTOs.Visitor.ResidentListDto>>>) requestBuilder.BuildRestResultFuncForMethod("GetByAddress", new Type[] { typeof(int), typeof(string) })(Client, arguments);
            }

            /// <inheritdoc />
            public Task<ApiResponse<global::Dispatch.Models.PhoneModel>> GetPhoneFromId(int id)
            {
                var arguments = new object[] { id };
                // GetPhoneFromId returns a PhoneModel for an int id.
                return (Task<ApiResponse<global::Dispatch.Models.PhoneModel>>) requestBuilder.BuildRestResultFuncForMethod("GetPhoneFromId", new Type[] { typeof(int) })(Client, arguments);
            }

            /// <inheritdoc />
            public Task<ApiResponse<List<global::Dispatch.Models.Visitor_Call.ResidentSearchModel>>> SearchByName(string searchTerm)
            {
                var arguments = new object[] { searchTerm };
                // A single string argument is sent; a null searchTerm is still boxed as null and
                // passed on.
                return (Task<ApiResponse<List<global::Dispatch.Models.Visitor_Call.ResidentSearchModel>>>) requestBuilder.BuildRestResultFuncForMethod("SearchByName", new Type[] { typeof(string) })(Client, arguments);
            }

            /// <inheritdoc />
            public Task<ApiResponse<List<Common.DTOs.Visitor.ResidentListDto>>> SerchByAddress(int addressId, string unit)
            {
                // SerchByAddress has the same (int, string) shape as GetByAddress, but its name
                // string differs, so the builder binds a separate interface method. The string
                // must match the interface member's name exactly.
                var arguments = new object[] { addressId, unit };
                return (Task<ApiResponse<List<Common.DTOs.Visitor.ResidentListDto>>>) requestBuilder.BuildRestResultFuncForMethod("SerchByAddress", new Type[] { typeof(int), typeof(string) })(Client, arguments);
            }

            /// <inheritdoc />
            public Task<ApiResponse<bool>> Update(global::Dispatch.Models.ResidentModel resident)
            {
                var arguments = new object[] { resident };
                // Update sends the full ResidentModel and returns a bool.
                return (Task<ApiResponse<bool>>) requestBuilder.BuildRestResultFuncForMethod("Update", new Type[] { typeof(global::Dispatch.Models.ResidentModel) })(Client, arguments);
            }

            /// <inheritdoc />
            Task<ApiResponse<int>> global::Dispatch.DataAccess.IResidentData.Create(global::Dispatch.Models.Visitor_Call.ResidentCreateModel resident)
            {
                var arguments = new object[] { resident };
                // The interface path for Create, using the ResidentCreateModel type.
                return (Task<ApiResponse<int>>) requestBuilder.BuildRestResultFuncForMethod("Create", new Type[] { typeof(global::Dispatch.Models.Visitor_Call.ResidentCreateModel) })(Client, arguments);
            }

            /// <inheritdoc />
            Task<ApiResponse<bool>> global::Dispatch.DataAccess.IResidentData.Delete(int id)
            {
                var arguments = new object[] { id };
                return (Task<ApiResponse<bool>>) requestBuilder.BuildRestResultFuncForMethod("Delete", new Type[] { typeof(int) })(Client, arguments);
            }

            /// <inheritdoc />
            Task<ApiResponse<global::Dispatch.Models.ResidentModel>> global::Dispatch.DataAccess.IResidentData.Get(int id)
            {
                var arguments = new object[] { id };
                // The interface path for Get by id.
                return (Task<ApiResponse<global::Dispatch.Models.ResidentModel>>) requestBuilder.BuildRestResultFuncForMethod("Get", new Type[] { typeof(int) })(Client, arguments);
            }

            /// <inheritdoc />
            Task<ApiResponse<global::Dispatch.Models.ResidentModel>> global::Dispatch.DataAccess.IResidentData.GetByAddress(global::Dispatch.Models.Visitor_Call.ResidentByAddressModel resident)
            {
                var arguments = new object[] { resident };
                // The interface path for the model-based GetByAddress overload.
                return (Task<ApiResponse<global::Dispatch.Models.ResidentModel>>) requestBuilder.BuildRestResultFuncForMethod("GetByAddress", new Type[] { typeof(global::Dispatch.Models.Visitor_Call.ResidentByAddressModel) })(Client, arguments);
            }

            /// <inheritdoc />
            Task<ApiResponse<List<Common.DTOs.Visitor.ResidentListDto>>> global::Dispatch.DataAccess.IResidentData.GetByAddress(int addressId, string unit)
            {
                var arguments = new object[] { addressId, unit };
                // The interface path for the (int, string) GetByAddress overload, which returns a
                // list.
                return (Task<ApiResponse<List<Common.DTOs.Visitor.ResidentListDto>>>) requestBuilder.BuildRestResultFuncForMethod("GetByAddress", new Type[] { typeof(int), typeof(string) })(Client, arguments);
            }

            /// <inheritdoc />
            Task<ApiResponse<global::Dispatch.Models.PhoneModel>> global::Dispatch.DataAccess.IResidentData.GetPhoneFromId(int id)
            {
                var arguments = new object[] { id };
                return (Task<ApiResponse<global::Dispatch.Models.PhoneModel>>) requestBuilder.BuildRestResultFuncForMethod("GetPhoneFromId", new Type[] { typeof(int) })(Client, arguments);
            }

            /// <inheritdoc />
            Task<ApiResponse<List<global::Dispatch.Models.Visitor_Call.ResidentSearchModel>>> global::Dispatch.DataAccess.IResidentData.SearchByName(string searchTerm)
            {
                var arguments = new object[] { searchTerm };
                // The interface path for SearchByName.
                return (Task<ApiResponse<List<global::Dispatch.Models.Visitor_Call.ResidentSearchModel>>>) requestBuilder.BuildRestResultFuncForMethod("SearchByName", new Type[] { typeof(string) })(Client, arguments);
            }

            /// <inheritdoc />
            Task<ApiResponse<List<Common.DTOs.Visitor.ResidentListDto>>> global::Dispatch.DataAccess.IResidentData.SerchByAddress(int addressId, string unit)
            {
                var arguments = new object[] { addressId, unit };
                // The interface path for SerchByAddress, with the name string spelled exactly as
                // the interface member.
                return (Task<ApiResponse<List<Common.DTOs.Visitor.ResidentListDto>>>) requestBuilder.BuildRestResultFuncForMethod("SerchByAddress", new Type[] { typeof(int), typeof(string) })(Client, arguments);
            }

            /// <inheritdoc />
            Task<ApiResponse<bool>> global::Dispatch.DataAccess.IResidentData.Update(global::Dispatch.Models.ResidentModel resident)
            {
                var arguments = new object[] { resident };
                return (Task<ApiResponse<bool>>) requestBuilder.BuildRestResultFuncForMethod("Update", new Type[] { typeof(global::Dispatch.Models.ResidentModel) })(Client, arguments);
            }
        }
        
        // Dispatch.DataAccess.IRestrictedResidentData
        [ExcludeFromCodeCoverage]
        [DebuggerNonUserCode]
        [Preserve]
        [global::System.Reflection.Obfuscation(Exclude=true)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        class DispatchDataAccessIRestrictedResidentData : global::Dispatch.DataAccess.IRestrictedResidentData
        {

            /// <summary>
            /// The builder is set once by the constructor and read by every restricted-resident
            /// call.
            /// </summary>
            private readonly IRequestBuilder requestBuilder;

            /// <inheritdoc />
            public System.Net.Http.HttpClient Client { get; }

            /// <inheritdoc />
            public DispatchDataAccessIRestrictedResidentData(System.Net.Http.HttpClient client, IRequestBuilder requestBuilder)
            {
                // Both references are stored without checks and read on each request.
                Client = client;
                this.requestBuilder = requestBuilder;
            }

            /// <inheritdoc />
            public Task<ApiResponse<bool>> Create(List<Common.DTOs.Visitor.RestrictedResidentDto> residents)
            {
                // The whole list of residents is sent as one argument, and the outcome comes back
                // as a single bool rather than one per resident.
                var arguments = new object[] { residents };
                return (Task<ApiResponse<bool>>) requestBuilder.BuildRestResultFuncForMethod("Create", new Type[] { typeof(List<Common.DTOs.Visitor.RestrictedResidentDto>) })(Client, arguments);
            }

            /// <inheritdoc />
            public Task<ApiResponse<bool>> Delete(int id, int userId)
            {
                // id and userId are both int, so only their position in the array tells them
                // apart. Swapping them would still compile but bind each value to the other
                // parameter.
                var arguments = new object[] { id, userId };
                return (Task<ApiResponse<bool>>) requestBuilder.BuildRestResultFuncForMethod("Delete", new Type[] { typeof(int), typeof(int) })(Client, arguments);
            }

            /// <inheritdoc />
            public Task<ApiResponse<List<Common.DTOs.Visitor.RestrictedResidentDto>>> GetByAccount(int accountId)
            {
                // accountId is the only argument, and the result is a list of
                // RestrictedResidentDto.
                var arguments = new object[] { accountId };
                return (Task<ApiResponse<List<Common.DTOs.Visitor.RestrictedResidentDto>>>) requestBuilder.BuildRestResultFuncForMethod("GetByAccount", new Type[] { typeof(int) })(Client, arguments);
            }

            /// <inheritdoc />
            public Task<ApiResponse<bool>> GetRestrictionStatus(int residentId)
            {
                // GetRestrictionStatus returns its answer as the bool inside the ApiResponse.
                var arguments = new object[] { residentId };
                return (Task<ApiResponse<bool>>) requestBuilder.BuildRestResultFuncForMethod("GetRestrictionStatus", new Type[] { typeof(int) })(Client, arguments);
            }

            /// <inheritdoc />
            Task<ApiResponse<bool>> global::Dispatch.DataAccess.IRestrictedResidentData.Create(List<Common.DTOs.Visitor.RestrictedResidentDto> residents)
            {
                var arguments = new object[] { residents };
                // The interface path for Create with the list argument.
                return (Task<ApiResponse<bool>>) requestBuilder.BuildRestResultFuncForMethod("Create", new Type[] { typeof(List<Common.DTOs.Visitor.RestrictedResidentDto>) })(Client, arguments);
            }

            /// <inheritdoc />
            Task<ApiResponse<bool>> global::Dispatch.DataAccess.IRestrictedResidentData.Delete(int id, int userId)
            {
                var arguments = new object[] { id, userId };
                // The interface path for Delete, which keeps the id-then-userId order.
                return (Task<ApiResponse<bool>>) requestBuilder.BuildRestResultFuncForMethod("Delete", new Type[] { typeof(int), typeof(int) })(Client, arguments);
            }

            /// <inheritdoc />
            Task<ApiResponse<List<Common.DTOs.Visitor.RestrictedResidentDto>>> global::Dispatch.DataAccess.IRestrictedResidentData.GetByAccount(int accountId)
            {
                var arguments = new object[] { accountId };
                // The interface path for GetByAccount.
                return (Task<ApiResponse<List<Common.DTOs.Visitor.RestrictedResidentDto>>>) requestBuilder.BuildRestResultFuncForMethod("GetByAccount", new Type[] { typeof(int) })(Client, arguments);
            }

            /// <inheritdoc />
            Task<ApiResponse<bool>> global::Dispatch.DataAccess.IRestrictedResidentData.GetRestrictionStatus(int residentId)
            {
                var arguments = new object[] { residentId };
                // The interface path for GetRestrictionStatus.
                return (Task<ApiResponse<bool>>) requestBuilder.BuildRestResultFuncForMethod("GetRestrictionStatus", new Type[] { typeof(int) })(Client, arguments);
            }
        }
        
        // Dispatch.DataAccess.IScheduleEventData
        [ExcludeFromCodeCoverage]
        [DebuggerNonUserCode]
        [Preserve]
        [global::System.Reflection.Obfuscation(Exclude=true)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        partial class DispatchDataAccessIScheduleEventData : global::Dispatch.DataAccess.IScheduleEventData
        {

            /// <summary>
            /// The builder is set once by the constructor below and read by any method that
            /// dispatches through this instance.
            /// </summary>
            private readonly IRequestBuilder requestBuilder;

            /// <inheritdoc />
            public System.Net.Http.HttpClient Client { get; }

            /// <inheritdoc />
            public DispatchDataAccessIScheduleEventData(System.Net.Http.HttpClient client, IRequestBuilder requestBuilder)
            {
                // This follows the same constructor shape as the other classes: the client is
                // stored first, then the builder, both as given.
                Client = client;
                this.requestBuilder = requestBuilder;
            }
        }
        
    }
}
#pragma warning restore
