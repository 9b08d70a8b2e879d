/*
 * Implements Dispatch.DataAccess interfaces as HTTP clients that route every call through a Refit
 * IRequestBuilder. Each class uses an HttpClient in Client and an IRequestBuilder in
 * requestBuilder. Each method copies its parameters into locals, then asks
 * BuildRestResultFuncForMethod for a delegate keyed by method name and parameter types. It invokes
 * that delegate with Client and an argument array and casts the result to the declared
 * Task<ApiResponse<T>>. Most interface members appear twice, once public and once as an explicit
 * interface implementation, and each pair sends the same request. No method awaits or inspects the
 * response; callers get the task as the builder produced it.
 */
namespace Refit.Implementation {
    static partial class GeneratedDispatch
    {
        partial class DispatchDataAccessIVisitorCallData : global::Dispatch.DataAccess.IVisitorCallData
        {
            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.Visitor_Call.CallDetailModel>>> GetCallsTodayByAccount(int accountId)
            {
                // Copying into a local has no effect on what is sent: the int is boxed into the
                // object array below, so the request carries the accountId value as it was at this
                // call.
                var arg_accountId_0 = accountId;

                // Looks up the delegate by the name "GetCallsTodayByAccount" and the type list
                // {int}. Both must match the interface method exactly, because Refit reads the
                // HTTP verb, route and parameter binding from that method's attributes. The
                // delegate runs with Client and the argument array, and its object result is cast
                // to Task<ApiResponse<List<CallDetailModel>>>. If the builder returns anything
                // else, the cast throws InvalidCastException here at the call, not when the task
                // is awaited.
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.Visitor_Call.CallDetailModel>>>)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod(
                    "GetCallsTodayByAccount", new global::System.Type[]{ typeof(int)}, null))
                    (Client, new object[] { arg_accountId_0 })!;
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<int>> GetConsecutiveCalls(int residentId)
            {
                var arg_residentId_0 = residentId;

                // Same lookup, keyed on "GetConsecutiveCalls" with {int}, reading a single int
                // inside ApiResponse<int>. With ApiResponse as the return type, a non-success HTTP
                // status comes back inside the response object rather than as a thrown
                // ApiException. Callers therefore have to check the response before trusting
                // Content.
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<int>>)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod(
                    "GetConsecutiveCalls", new global::System.Type[]{ typeof(int)}, null))
                    (Client, new object[] { arg_residentId_0 })!;
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.Visitor_Call.CallDetailModel>>> GetRegisteredInPeriod(int residentId)
            {
                var arg_residentId_0 = residentId;

                // Keyed on "GetRegisteredInPeriod" with {int}. The builder binds the argument
                // array by position, so the single element goes to whatever the interface declares
                // as its first parameter, whatever its name there.
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.Visitor_Call.CallDetailModel>>>)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod(
                    "GetRegisteredInPeriod", new global::System.Type[]{ typeof(int)}, null))
                    (Client, new object[] { arg_residentId_0 })!;
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.CallModel>>> GetRegisteredToday(int residentId)
            {
                var arg_residentId_0 = residentId;

                // Unlike its neighbours, this reads List<CallModel> rather than
                // List<CallDetailModel>. The cast target must stay in step with the interface's
                // return type, since the builder creates the delegate for the declared type.
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.CallModel>>>)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod(
                    "GetRegisteredToday", new global::System.Type[]{ typeof(int)}, null))
                    (Client, new object[] { arg_residentId_0 })!;
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>> Register(global::Dispatch.Models.Visitor_Call.VisitorRegistrationModel visitor)
            {
                var arg_visitor_0 = visitor;

                // The VisitorRegistrationModel goes into the array by reference, not as a copy, so
                // the request reads the caller's own instance. The reply is a bool wrapped in
                // ApiResponse<bool>.
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>>)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod(
                    "Register", new global::System.Type[]{ typeof(global::Dispatch.Models.Visitor_Call.VisitorRegistrationModel)}, null))
                    (Client, new object[] { arg_visitor_0 })!;
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.VehicleModel>>> SearchCallsTodayByAccount(int accountId, string searchTerm)
            {
                var arg_accountId_0 = accountId;
                var arg_searchTerm_1 = searchTerm;

                // With two parameters, the type array and the argument array must list them in the
                // same order. For example, SearchCallsTodayByAccount(12, "AB") looks up
                // "SearchCallsTodayByAccount" with {int, string} and invokes the delegate with
                // {12, "AB"}. Reordering either array would bind values to the wrong parameters or
                // fail the lookup. The reply is a List<VehicleModel>, not call records.
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.VehicleModel>>>)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod(
                    "SearchCallsTodayByAccount", new global::System.Type[]{ typeof(int), typeof(string)}, null))
                    (Client, new object[] { arg_accountId_0, arg_searchTerm_1 })!;
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>> Unregister(int callId)
            {
                var arg_callId_0 = callId;

                // Keyed on "Unregister" with {int}, sending only the callId. The bool inside the
                // ApiResponse is the deserialized body and is separate from the HTTP status
                // carried by the same response.
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>>)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod(
                    "Unregister", new global::System.Type[]{ typeof(int)}, null))
                    (Client, new object[] { arg_callId_0 })!;
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>> UpdateAddress(global::Dispatch.Models.VisitorAddressModel visitorAddress)
            {
                var arg_visitorAddress_0 = visitorAddress;

                // The type in the lookup array is the exact declared parameter type,
                // VisitorAddressModel. A base class or interface type would not find this method.
                // The reply is ApiResponse<bool>.
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>>)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod(
                    "UpdateAddress", new global::System.Type[]{ typeof(global::Dispatch.Models.VisitorAddressModel)}, null))
                    (Client, new object[] { arg_visitorAddress_0 })!;
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<int>> global::Dispatch.DataAccess.IVisitorCallData.CreateAddress(int accountId, string address)
            {
                var arg_accountId_0 = accountId;
                var arg_address_1 = address;

                // This and the members after it are explicit interface implementations, so they
                // are what a caller holding an IVisitorCallData reaches. The public methods above
                // with the same signatures are reached only through the concrete class type. This
                // one sends accountId then address, as {int, string}, and reads back an int.
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<int>>)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod(
                    "CreateAddress", new global::System.Type[]{ typeof(int), typeof(string)}, null))
                    (Client, new object[] { arg_accountId_0, arg_address_1 })!;
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Dispatch.Models.VisitorAddressModel>> global::Dispatch.DataAccess.IVisitorCallData.GetAddress(int addressId)
            {
                var arg_addressId_0 = addressId;

                // Reads one VisitorAddressModel rather than a list. The key "GetAddress" differs
                // from "GetAddresses" below, and the builder treats the two as unrelated methods
                // even though both take a single int.
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Dispatch.Models.VisitorAddressModel>>)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod(
                    "GetAddress", new global::System.Type[]{ typeof(int)}, null))
                    (Client, new object[] { arg_addressId_0 })!;
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.VisitorAddressModel>>> global::Dispatch.DataAccess.IVisitorCallData.GetAddresses(int accountId)
            {
                var arg_accountId_0 = accountId;

                // Keyed on "GetAddresses" with {int}: sends the accountId and reads back a
                // List<VisitorAddressModel>.
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.VisitorAddressModel>>>)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod(
                    "GetAddresses", new global::System.Type[]{ typeof(int)}, null))
                    (Client, new object[] { arg_accountId_0 })!;
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Dispatch.Models.PhoneModel>> global::Dispatch.DataAccess.IVisitorCallData.GetByPhone(string phoneNumber)
            {
                var arg_phoneNumber_0 = phoneNumber;

                // The only argument is the phone number string, placed in the array unchanged; the
                // reply is a single PhoneModel.
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Dispatch.Models.PhoneModel>>)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod(
                    "GetByPhone", new global::System.Type[]{ typeof(string)}, null))
                    (Client, new object[] { arg_phoneNumber_0 })!;
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.Visitor_Call.CallDetailModel>>> global::Dispatch.DataAccess.IVisitorCallData.GetCallsByAccount(global::Dispatch.Models.Visitor_Call.CallsByAccountModel callsByAccountModel)
            {
                var arg_callsByAccountModel_0 = callsByAccountModel;

                // Sends one CallsByAccountModel instead of separate scalar arguments, so every
                // value this request carries comes from that object. The reply is
                // List<CallDetailModel>.
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.Visitor_Call.CallDetailModel>>>)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod(
                    "GetCallsByAccount", new global::System.Type[]{ typeof(global::Dispatch.Models.Visitor_Call.CallsByAccountModel)}, null))
                    (Client, new object[] { arg_callsByAccountModel_0 })!;
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.Visitor_Call.CallDetailModel>>> global::Dispatch.DataAccess.IVisitorCallData.GetCallsInPeriod(int accountId)
            {
                var arg_accountId_0 = accountId;

                // Keyed on "GetCallsInPeriod" with {int}, reading the call list.
                // GetCallsInPeriodCount below takes the same accountId but is a separate HTTP
                // request.
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.Visitor_Call.CallDetailModel>>>)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod(
                    "GetCallsInPeriod", new global::System.Type[]{ typeof(int)}, null))
                    (Client, new object[] { arg_accountId_0 })!;
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<int>> global::Dispatch.DataAccess.IVisitorCallData.GetCallsInPeriodCount(int accountId)
            {
                var arg_accountId_0 = accountId;

                // Reads back ApiResponse<int>. Nothing in this code ties this count to a list
                // fetched through GetCallsInPeriod, since the two are independent requests.
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<int>>)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod(
                    "GetCallsInPeriodCount", new global::System.Type[]{ typeof(int)}, null))
                    (Client, new object[] { arg_accountId_0 })!;
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.Visitor_Call.CallDetailModel>>> global::Dispatch.DataAccess.IVisitorCallData.GetCallsToday(global::System.Collections.Generic.List<int> locations)
            {
                var arg_locations_0 = locations;

                // The lookup type is List<int>, which must match the interface parameter exactly.
                // The list is forwarded by reference, and an empty list is passed through as is,
                // since nothing here checks it.
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.Visitor_Call.CallDetailModel>>>)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod(
                    "GetCallsToday", new global::System.Type[]{ typeof(global::System.Collections.Generic.List<int>)}, null))
                    (Client, new object[] { arg_locations_0 })!;
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.Visitor_Call.CallDetailModel>>> global::Dispatch.DataAccess.IVisitorCallData.GetCallsTodayByAccount(int accountId)
            {
                var arg_accountId_0 = accountId;

                // Sends the same request as the public GetCallsTodayByAccount above: same name,
                // type list and argument. A change to one of a public/explicit pair needs the same
                // change in the other, or the two call routes will diverge.
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.Visitor_Call.CallDetailModel>>>)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod(
                    "GetCallsTodayByAccount", new global::System.Type[]{ typeof(int)}, null))
                    (Client, new object[] { arg_accountId_0 })!;
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<int>> global::Dispatch.DataAccess.IVisitorCallData.GetConsecutiveCalls(int residentId)
            {
                var arg_residentId_0 = residentId;

                // Interface route for GetConsecutiveCalls. The task is returned without being
                // awaited, so an exception from BuildRestResultFuncForMethod or from the cast is
                // raised synchronously at the call, not stored in the task.
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<int>>)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod(
                    "GetConsecutiveCalls", new global::System.Type[]{ typeof(int)}, null))
                    (Client, new object[] { arg_residentId_0 })!;
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.Visitor_Call.CallDetailModel>>> global::Dispatch.DataAccess.IVisitorCallData.GetRegisteredInPeriod(int residentId)
            {
                var arg_residentId_0 = residentId;

                // Interface route for GetRegisteredInPeriod. Its element type is CallDetailModel,
                // unlike GetRegisteredToday below, which reads CallModel.
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.Visitor_Call.CallDetailModel>>>)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod(
                    "GetRegisteredInPeriod", new global::System.Type[]{ typeof(int)}, null))
                    (Client, new object[] { arg_residentId_0 })!;
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.CallModel>>> global::Dispatch.DataAccess.IVisitorCallData.GetRegisteredToday(int residentId)
            {
                var arg_residentId_0 = residentId;

                // Interface route for GetRegisteredToday. For residentId 7, the builder is asked
                // for "GetRegisteredToday" with {int}, and the delegate is invoked with {7}.
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.CallModel>>>)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod(
                    "GetRegisteredToday", new global::System.Type[]{ typeof(int)}, null))
                    (Client, new object[] { arg_residentId_0 })!;
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>> global::Dispatch.DataAccess.IVisitorCallData.Register(global::Dispatch.Models.Visitor_Call.VisitorRegistrationModel visitor)
            {
                var arg_visitor_0 = visitor;

                // Interface route for Register. The same VisitorRegistrationModel reference is
                // placed in the array, and the bool body comes back inside ApiResponse<bool>.
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>>)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod(
                    "Register", new global::System.Type[]{ typeof(global::Dispatch.Models.Visitor_Call.VisitorRegistrationModel)}, null))
                    (Client, new object[] { arg_visitor_0 })!;
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.VehicleModel>>> global::Dispatch.DataAccess.IVisitorCallData.SearchCallsTodayByAccount(int accountId, string searchTerm)
            {
                var arg_accountId_0 = accountId;
                var arg_searchTerm_1 = searchTerm;

                // Interface route for the account search. accountId stays first and searchTerm
                // second in both arrays, matching the declared parameter order.
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Dispatch.Models.VehicleModel>>>)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod(
                    "SearchCallsTodayByAccount", new global::System.Type[]{ typeof(int), typeof(string)}, null))
                    (Client, new object[] { arg_accountId_0, arg_searchTerm_1 })!;
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>> global::Dispatch.DataAccess.IVisitorCallData.Unregister(int callId)
            {
                var arg_callId_0 = callId;

                // Interface route for Unregister, sending only the callId and reading a bool.
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>>)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod(
                    "Unregister", new global::System.Type[]{ typeof(int)}, null))
                    (Client, new object[] { arg_callId_0 })!;
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>> global::Dispatch.DataAccess.IVisitorCallData.UpdateAddress(global::Dispatch.Models.VisitorAddressModel visitorAddress)
            {
                var arg_visitorAddress_0 = visitorAddress;

                // Interface route for UpdateAddress. The public and explicit versions keep the
                // same key and type list, so both reach the same endpoint definition.
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>>)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod(
                    "UpdateAddress", new global::System.Type[]{ typeof(global::Dispatch.Models.VisitorAddressModel)}, null))
                    (Client, new object[] { arg_visitorAddress_0 })!;
            }
        }

        /// <summary>
        /// Implements IVisitorVehicleData over HTTP in the same way as the call-data client. It
        /// holds no state beyond the HttpClient and request builder passed to its constructor, so
        /// each method call is independent of the others. The attributes keep the class out of code
        /// coverage, mark it as non-user code for the debugger and hide it from editor completion.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::DispatchRefitInternalGenerated.Preserve]
        [global::System.Reflection.Obfuscation(Exclude = true)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        class DispatchDataAccessIVisitorVehicleData : global::Dispatch.DataAccess.IVisitorVehicleData
        {
            /// <summary>
            /// Set once in the constructor; with no setter, the client cannot be replaced after
            /// construction.
            /// </summary>
            public global::System.Net.Http.HttpClient Client { get; }

            /// <summary>
            /// Stores both arguments without checking them. A null requestBuilder shows up only as
            /// a NullReferenceException on the first method call, not here.
            /// </summary>
            public DispatchDataAccessIVisitorVehicleData(global::System.Net.Http.HttpClient client, IRequestBuilder requestBuilder)
            {
                Client = client;
                // requestBuilder is readonly, so this constructor is the only place it is
                // assigned; declaring the field after the constructor is allowed in C#.
                this.requestBuilder = requestBuilder;
            }
            readonly IRequestBuilder requestBuilder;

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<int>> Create(global::Dispatch.Models.VehicleModel vehicle)
            {
                var arg_vehicle_0 = vehicle;

                // Sends a VehicleModel and reads back an int. The key "Create" is the same string
                // the sticker client uses, so it only finds the right method when requestBuilder
                // was made for IVisitorVehicleData.
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<int>>)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod(
                    "Create", new global::System.Type[]{ typeof(global::Dispatch.Models.VehicleModel)}, null))
                    (Client, new object[] { arg_vehicle_0 })!;
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Dispatch.Models.VehicleModel>> Get(int id)
            {
                var arg_id_0 = id;

                // Keyed on "Get" with {int}: sends the id and reads back a single VehicleModel.
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Dispatch.Models.VehicleModel>>)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod(
                    "Get", new global::System.Type[]{ typeof(int)}, null))
                    (Client, new object[] { arg_id_0 })!;
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<int>> MergeDuplicates()
            {
                // Takes no parameters, so it passes Type.EmptyTypes and Array.Empty<object>(),
                // shared empty arrays that avoid an allocation per call. The empty type list is
                // still required for the lookup to match the parameterless method.
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<int>>)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod(
                    "MergeDuplicates", global::System.Type.EmptyTypes, null))
                    (Client, global::System.Array.Empty<object>())!;
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<int>> RegisteredAddressId(global::Dispatch.Models.VehicleModel vehicle)
            {
                var arg_vehicle_0 = vehicle;

                // Sends a whole VehicleModel and reads back one int in ApiResponse<int>.
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<int>>)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod(
                    "RegisteredAddressId", new global::System.Type[]{ typeof(global::Dispatch.Models.VehicleModel)}, null))
                    (Client, new object[] { arg_vehicle_0 })!;
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Dispatch.Models.PhoneModel>> RegisteredToAccount(int accountId, string plate)
            {
                var arg_accountId_0 = accountId;
                var arg_plate_1 = plate;

                // Two scalar arguments, accountId then plate, in declared order. The reply is a
                // PhoneModel rather than a flag.
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Dispatch.Models.PhoneModel>>)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod(
                    "RegisteredToAccount", new global::System.Type[]{ typeof(int), typeof(string)}, null))
                    (Client, new object[] { arg_accountId_0, arg_plate_1 })!;
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>> RegisteredToResident(int residentId, string plate)
            {
                var arg_residentId_0 = residentId;
                var arg_plate_1 = plate;

                // Same {int, string} shape as RegisteredToAccount, but reads back a bool. For
                // residentId 3 and plate "X1", the delegate gets {3, "X1"}, with the 3 boxed.
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>>)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod(
                    "RegisteredToResident", new global::System.Type[]{ typeof(int), typeof(string)}, null))
                    (Client, new object[] { arg_residentId_0, arg_plate_1 })!;
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>> Update(global::Dispatch.Models.VehicleModel vehicle)
            {
                var arg_vehicle_0 = vehicle;

                // Sends the VehicleModel and reads back a bool. Create, RegisteredAddressId and
                // Update all share the type list {VehicleModel}, so only the name string tells
                // these three apart.
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>>)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod(
                    "Update", new global::System.Type[]{ typeof(global::Dispatch.Models.VehicleModel)}, null))
                    (Client, new object[] { arg_vehicle_0 })!;
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<int>> global::Dispatch.DataAccess.IVisitorVehicleData.Create(global::Dispatch.Models.VehicleModel vehicle)
            {
                var arg_vehicle_0 = vehicle;

                // From here on, the members are explicit implementations of IVisitorVehicleData,
                // the ones reached through the interface. Each builds the same request as the
                // public method of the same name above.
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<int>>)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod(
                    "Create", new global::System.Type[]{ typeof(global::Dispatch.Models.VehicleModel)}, null))
                    (Client, new object[] { arg_vehicle_0 })!;
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Dispatch.Models.VehicleModel>> global::Dispatch.DataAccess.IVisitorVehicleData.Get(int id)
            {
                var arg_id_0 = id;

                // Interface route for Get: the same {int} lookup and single-element array as the
                // public version.
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Dispatch.Models.VehicleModel>>)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod(
                    "Get", new global::System.Type[]{ typeof(int)}, null))
                    (Client, new object[] { arg_id_0 })!;
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<int>> global::Dispatch.DataAccess.IVisitorVehicleData.MergeDuplicates()
            {
                // Interface route for MergeDuplicates, again with shared empty arrays and no
                // arguments.
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<int>>)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod(
                    "MergeDuplicates", global::System.Type.EmptyTypes, null))
                    (Client, global::System.Array.Empty<object>())!;
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<int>> global::Dispatch.DataAccess.IVisitorVehicleData.RegisteredAddressId(global::Dispatch.Models.VehicleModel vehicle)
            {
                var arg_vehicle_0 = vehicle;

                // Interface route for RegisteredAddressId; the VehicleModel goes in by reference.
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<int>>)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod(
                    "RegisteredAddressId", new global::System.Type[]{ typeof(global::Dispatch.Models.VehicleModel)}, null))
                    (Client, new object[] { arg_vehicle_0 })!;
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Dispatch.Models.PhoneModel>> global::Dispatch.DataAccess.IVisitorVehicleData.RegisteredToAccount(int accountId, string plate)
            {
                var arg_accountId_0 = accountId;
                var arg_plate_1 = plate;

                // Interface route for RegisteredToAccount, accountId first and plate second.
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Dispatch.Models.PhoneModel>>)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod(
                    "RegisteredToAccount", new global::System.Type[]{ typeof(int), typeof(string)}, null))
                    (Client, new object[] { arg_accountId_0, arg_plate_1 })!;
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>> global::Dispatch.DataAccess.IVisitorVehicleData.RegisteredToResident(int residentId, string plate)
            {
                var arg_residentId_0 = residentId;
                var arg_plate_1 = plate;

                // Interface route for RegisteredToResident, returning the bool body inside
                // ApiResponse<bool>.
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>>)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod(
                    "RegisteredToResident", new global::System.Type[]{ typeof(int), typeof(string)}, null))
                    (Client, new object[] { arg_residentId_0, arg_plate_1 })!;
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>> global::Dispatch.DataAccess.IVisitorVehicleData.Update(global::Dispatch.Models.VehicleModel vehicle)
            {
                var arg_vehicle_0 = vehicle;

                // Interface route for vehicle Update; its key must stay "Update" with
                // {VehicleModel} to match the interface method.
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>>)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod(
                    "Update", new global::System.Type[]{ typeof(global::Dispatch.Models.VehicleModel)}, null))
                    (Client, new object[] { arg_vehicle_0 })!;
            }
        }

        /// <summary>
        /// Implements IVoidedStickerData the same way: Client and requestBuilder are supplied at
        /// construction, and each method turns its arguments into one request. Its method names
        /// Create, Get and Update also occur in the vehicle client, so the requestBuilder given
        /// here must be the one built for IVoidedStickerData.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::DispatchRefitInternalGenerated.Preserve]
        [global::System.Reflection.Obfuscation(Exclude = true)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        class DispatchDataAccessIVoidedStickerData : global::Dispatch.DataAccess.IVoidedStickerData
        {
            public global::System.Net.Http.HttpClient Client { get; }

            /// <summary>
            /// Like the other constructors here, it only stores its arguments and does no network
            /// work.
            /// </summary>
            public DispatchDataAccessIVoidedStickerData(global::System.Net.Http.HttpClient client, IRequestBuilder requestBuilder)
            {
                Client = client;
                this.requestBuilder = requestBuilder;
            }
            readonly IRequestBuilder requestBuilder;

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<int>> Create(global::Dispatch.Models.StickerCreateUpdateModel sticker)
            {
                var arg_sticker_0 = sticker;

                // Sends a StickerCreateUpdateModel and reads back an int. Create and Update take
                // the same model type, so the name string selects between them.
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<int>>)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod(
                    "Create", new global::System.Type[]{ typeof(global::Dispatch.Models.StickerCreateUpdateModel)}, null))
                    (Client, new object[] { arg_sticker_0 })!;
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>> Delete(int id)
            {
                var arg_id_0 = id;

                // Keyed on "Delete" with {int}. The bool comes from the response body, so a
                // successful HTTP status does not by itself mean the body said true.
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>>)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod(
                    "Delete", new global::System.Type[]{ typeof(int)}, null))
                    (Client, new object[] { arg_id_0 })!;
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Dispatch.Models.StickerModel>> Get(int id)
            {
                var arg_id_0 = id;

                // Reads one StickerModel, a different type from the StickerCreateUpdateModel that
                // Create and Update send.
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Dispatch.Models.StickerModel>>)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod(
                    "Get", new global::System.Type[]{ typeof(int)}, null))
                    (Client, new object[] { arg_id_0 })!;
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>> SetSlackStatus(global::System.Collections.Generic.List<int> ids, bool status)
            {
                var arg_ids_0 = ids;
                var arg_status_1 = status;

                // Sends a list of ids with one status flag, typed {List<int>, bool}, as a single
                // HTTP call covering every id rather than one call per id. An empty list is
                // forwarded unchanged.
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>>)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod(
                    "SetSlackStatus", new global::System.Type[]{ typeof(global::System.Collections.Generic.List<int>), typeof(bool)}, null))
                    (Client, new object[] { arg_ids_0, arg_status_1 })!;
            }

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>> Update(global::Dispatch.Models.StickerCreateUpdateModel sticker)
            {
                var arg_sticker_0 = sticker;

                // Sends the StickerCreateUpdateModel and reads back a bool.
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>>)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod(
                    "Update", new global::System.Type[]{ typeof(global::Dispatch.Models.StickerCreateUpdateModel)}, null))
                    (Client, new object[] { arg_sticker_0 })!;
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<int>> global::Dispatch.DataAccess.IVoidedStickerData.Create(global::Dispatch.Models.StickerCreateUpdateModel sticker)
            {
                var arg_sticker_0 = sticker;

                // Explicit IVoidedStickerData members start here; they build the same requests as
                // the public ones above.
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<int>>)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod(
                    "Create", new global::System.Type[]{ typeof(global::Dispatch.Models.StickerCreateUpdateModel)}, null))
                    (Client, new object[] { arg_sticker_0 })!;
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>> global::Dispatch.DataAccess.IVoidedStickerData.Delete(int id)
            {
                var arg_id_0 = id;

                // Interface route for Delete, sending only the id.
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>>)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod(
                    "Delete", new global::System.Type[]{ typeof(int)}, null))
                    (Client, new object[] { arg_id_0 })!;
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Dispatch.Models.StickerModel>> global::Dispatch.DataAccess.IVoidedStickerData.Get(int id)
            {
                var arg_id_0 = id;

                // Interface route for Get, reading a StickerModel.
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Dispatch.Models.StickerModel>>)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod(
                    "Get", new global::System.Type[]{ typeof(int)}, null))
                    (Client, new object[] { arg_id_0 })!;
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>> global::Dispatch.DataAccess.IVoidedStickerData.SetSlackStatus(global::System.Collections.Generic.List<int> ids, bool status)
            {
                var arg_ids_0 = ids;
                var arg_status_1 = status;

                // Interface route for SetSlackStatus: ids first, then status, in both arrays.
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>>)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod(
                    "SetSlackStatus", new global::System.Type[]{ typeof(global::System.Collections.Generic.List<int>), typeof(bool)}, null))
                    (Client, new object[] { arg_ids_0, arg_status_1 })!;
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>> global::Dispatch.DataAccess.IVoidedStickerData.Update(global::Dispatch.Models.StickerCreateUpdateModel sticker)
            {
                var arg_sticker_0 = sticker;

                // Interface route for sticker Update, keyed and typed the same as the public
                // version.
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<bool>>)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod(
                    "Update", new global::System.Type[]{ typeof(global::Dispatch.Models.StickerCreateUpdateModel)}, null))
                    (Client, new object[] { arg_sticker_0 })!;
            }
        }

        /// <summary>
        /// Implements IYardListData with one query method, which sends a YardListPaginatedSearchDto
        /// and reads back a List&lt;YardListDto&gt;. As elsewhere, the public and explicit versions
        /// send the same request.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::DispatchRefitInternalGenerated.Preserve]
        [global::System.Reflection.Obfuscation(Exclude = true)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        class DispatchDataAccessIYardListData : global::Dispatch.DataAccess.IYardListData
        {
            public global::System.Net.Http.HttpClient Client { get; }

            public DispatchDataAccessIYardListData(global::System.Net.Http.HttpClient client, IRequestBuilder requestBuilder)
            {
                Client = client;
                this.requestBuilder = requestBuilder;
            }
            readonly IRequestBuilder requestBuilder;

            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.YardList.YardListDto>>> GetPaginated(global::Common.DTOs.YardList.YardListPaginatedSearchDto search)
            {
                var arg_search_0 = search;

                // The whole search DTO is one argument, so any paging or filter values travel
                // inside that object. The return type is the plain list, with no separate total
                // count.
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.YardList.YardListDto>>>)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod(
                    "GetPaginated", new global::System.Type[]{ typeof(global::Common.DTOs.YardList.YardListPaginatedSearchDto)}, null))
                    (Client, new object[] { arg_search_0 })!;
            }

            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.YardList.YardListDto>>> global::Dispatch.DataAccess.IYardListData.GetPaginated(global::Common.DTOs.YardList.YardListPaginatedSearchDto search)
            {
                var arg_search_0 = search;

                // Interface route for GetPaginated, with the same DTO-typed lookup.
                return (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Common.DTOs.YardList.YardListDto>>>)((global::System.Func<global::System.Net.Http.HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod(
                    "GetPaginated", new global::System.Type[]{ typeof(global::Common.DTOs.YardList.YardListPaginatedSearchDto)}, null))
                    (Client, new object[] { arg_search_0 })!;
            }
        }

        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::DispatchRefitInternalGenerated.Preserve]
        [global::System.Reflection.Obfuscation(Exclude = true)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        partial class DispatchDataAccessIYardListItemData : global::Dispatch.DataAccess.IYardListItemData
        {
            /// <summary>
            /// The item-data client holds the same HttpClient and request builder pair as the other
            /// classes, set once in its constructor below.
            /// </summary>
            public global::System.Net.Http.HttpClient Client { get; }

            /// <summary>
            /// Stores client and requestBuilder with no null checks, like the other constructors.
            /// </summary>
            public DispatchDataAccessIYardListItemData(global::System.Net.Http.HttpClient client, IRequestBuilder requestBuilder)
            {
                Client = client;
                this.requestBuilder = requestBuilder;
            }
            /// <summary>
            /// Readonly, so it is assigned only in the constructor above.
            /// </summary>
            readonly IRequestBuilder requestBuilder;
        }
    }
}
