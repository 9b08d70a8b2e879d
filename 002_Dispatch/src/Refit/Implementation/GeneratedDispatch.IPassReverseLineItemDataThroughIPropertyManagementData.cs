/*
 * Implements a set of data-access interfaces as Refit HTTP clients. Each class holds an HttpClient
 * and an IRequestBuilder, and every method does the same few steps: it boxes its parameters into
 * an object array and asks the builder for a request function, keyed by the method name and the
 * parameter types. It then calls that function with the client and the array, and casts the result
 * to the interface's Task<ApiResponse<T>> type. The methods never await, inspect or reshape
 * anything, so the HTTP verb, route, serialization and error handling all come from the function
 * the builder returns. Each interface method is written twice, once public and once as an explicit
 * interface implementation, and the two bodies are the same.
 */
using System;

namespace Refit.Implementation { /// <inheritdoc />
internal static partial class GeneratedDispatch
{
///<inheritdoc cref="global::Dispatch.DataAccess.IPassReverseLineItemData"/>
[System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
[System.Diagnostics.DebuggerNonUserCode]
[DispatchRefitInternalGenerated.Preserve]
[System.Reflection.Obfuscation(Exclude=true)]
[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
partial class DispatchDataAccessIPassReverseLineItemData: global::Dispatch.DataAccess.IPassReverseLineItemData
{
/// <inheritdoc />
public System.Net.Http.HttpClient Client { get; }
/// <summary>
/// The builder that turns a method name and a parameter type list into a callable request function.
/// It is readonly, so every call on this instance resolves against the same builder given to the
/// constructor.
/// </summary>
readonly IRequestBuilder requestBuilder;

/// <inheritdoc />
public DispatchDataAccessIPassReverseLineItemData(System.Net.Http.HttpClient client, IRequestBuilder requestBuilder)
{
// Both values are stored without a null check. A null builder therefore fails only at the first
// method call, when BuildRestResultFuncForMethod is invoked on it, not at construction.
Client = client;
this.requestBuilder = requestBuilder;
}

 /// <inheritdoc />
public System.Threading.Tasks.Task<ApiResponse<bool>> Delete(int passReverseLineItemId)
{
// The order of this array must match the order of the Type array passed below and the interface's
// parameter order, because the returned function reads its arguments by position. The int is boxed
// here.
var arguments = new object[] { passReverseLineItemId };
// Looks up the function for Delete(int), casts it from object to Func<HttpClient, object[],
// object> and invokes it with Client. The result is then cast to the task type. If the function
// returned any other type, the final cast throws InvalidCastException straight to the caller
// instead of faulting the task. The lookup is repeated on every call.
return (System.Threading.Tasks.Task<ApiResponse<bool>>)((System.Func<System.Net.Http.HttpClient,object[],object>)requestBuilder.BuildRestResultFuncForMethod("Delete", new Type[] { typeof(int) } ))(Client, arguments);
}
 /// <inheritdoc />
public System.Threading.Tasks.Task<ApiResponse<bool>> Post(Common.DTOs.Passes.PassReverseLineItemDto passReverseLineItemDto)
{
// The whole DTO goes in as one argument. How it becomes part of the request is decided by the
// function the builder returns, not by this method.
var arguments = new object[] { passReverseLineItemDto };
// Post and Put take the same single DTO type, so the method-name string is the only thing that
// tells the builder which of the two requests to build. Swapping the names would send a Post call
// as a Put.
return (System.Threading.Tasks.Task<ApiResponse<bool>>)((System.Func<System.Net.Http.HttpClient,object[],object>)requestBuilder.BuildRestResultFuncForMethod("Post", new Type[] { typeof(Common.DTOs.Passes.PassReverseLineItemDto) } ))(Client, arguments);
}
 /// <inheritdoc />
public System.Threading.Tasks.Task<ApiResponse<bool>> Put(Common.DTOs.Passes.PassReverseLineItemDto passReverseLineItemDto)
{
// Same single-argument shape as Post. The DTO reference is placed in the array as is, with no null
// check.
var arguments = new object[] { passReverseLineItemDto };
// Resolved by the name "Put" plus the DTO type. The ApiResponse<bool> wrapper lets callers read
// the response status alongside the deserialized bool.
return (System.Threading.Tasks.Task<ApiResponse<bool>>)((System.Func<System.Net.Http.HttpClient,object[],object>)requestBuilder.BuildRestResultFuncForMethod("Put", new Type[] { typeof(Common.DTOs.Passes.PassReverseLineItemDto) } ))(Client, arguments);
}
 /// <inheritdoc />
System.Threading.Tasks.Task<ApiResponse<bool>> global::Dispatch.DataAccess.IPassReverseLineItemData.Delete(int passReverseLineItemId)
{
// This explicit interface implementation has the same body as the public Delete. An edit to one
// must be copied to the other, or calls made through the interface and through the class type will
// behave differently.
var arguments = new object[] { passReverseLineItemId };
return (System.Threading.Tasks.Task<ApiResponse<bool>>)((System.Func<System.Net.Http.HttpClient,object[],object>)requestBuilder.BuildRestResultFuncForMethod("Delete", new Type[] { typeof(int) } ))(Client, arguments);
}
 /// <inheritdoc />
System.Threading.Tasks.Task<ApiResponse<bool>> global::Dispatch.DataAccess.IPassReverseLineItemData.Post(Common.DTOs.Passes.PassReverseLineItemDto passReverseLineItemDto)
{
// Mirrors the public Post. The argument array and the Type array must stay in step with that copy.
var arguments = new object[] { passReverseLineItemDto };
return (System.Threading.Tasks.Task<ApiResponse<bool>>)((System.Func<System.Net.Http.HttpClient,object[],object>)requestBuilder.BuildRestResultFuncForMethod("Post", new Type[] { typeof(Common.DTOs.Passes.PassReverseLineItemDto) } ))(Client, arguments);
}
 /// <inheritdoc />
System.Threading.Tasks.Task<ApiResponse<bool>> global::Dispatch.DataAccess.IPassReverseLineItemData.Put(Common.DTOs.Passes.PassReverseLineItemDto passReverseLineItemDto)
{
// Mirrors the public Put, and the same ordering rule applies.
var arguments = new object[] { passReverseLineItemDto };
return (System.Threading.Tasks.Task<ApiResponse<bool>>)((System.Func<System.Net.Http.HttpClient,object[],object>)requestBuilder.BuildRestResultFuncForMethod("Put", new Type[] { typeof(Common.DTOs.Passes.PassReverseLineItemDto) } ))(Client, arguments);
}
}
///<inheritdoc cref="global::Dispatch.DataAccess.IPathData"/>
[System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
[System.Diagnostics.DebuggerNonUserCode]
[DispatchRefitInternalGenerated.Preserve]
[System.Reflection.Obfuscation(Exclude=true)]
[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
class DispatchDataAccessIPathData: global::Dispatch.DataAccess.IPathData
{
/// <inheritdoc />
public System.Net.Http.HttpClient Client { get; }
/// <summary>
/// The request builder for the path interface. It is fixed at construction and shared by every call
/// on this instance.
/// </summary>
readonly IRequestBuilder requestBuilder;

/// <inheritdoc />
public DispatchDataAccessIPathData(System.Net.Http.HttpClient client, IRequestBuilder requestBuilder)
{
// The client is exposed through the public Client property, so callers can reach the same
// HttpClient the requests are sent on.
Client = client;
this.requestBuilder = requestBuilder;
}
 /// <inheritdoc />
public System.Threading.Tasks.Task<ApiResponse<int>> Create(int locationId, string computerName)
{
// Index 0 is locationId and index 1 is computerName, matching typeof(int), typeof(string) below. A
// null computerName is stored as a null entry with no check. For example, Create(12, "DESK-1")
// yields the array [12, "DESK-1"].
var arguments = new object[] { locationId, computerName };
// Create and Get have identical parameter types, (int, string). Only the name string separates
// them, and it also selects the result type: ApiResponse<int> here and ApiResponse<PathModel> in
// Get.
return (System.Threading.Tasks.Task<ApiResponse<int>>)((System.Func<System.Net.Http.HttpClient,object[],object>)requestBuilder.BuildRestResultFuncForMethod("Create", new Type[] { typeof(int), typeof(string) } ))(Client, arguments);
}
 /// <inheritdoc />
public System.Threading.Tasks.Task<ApiResponse<Dispatch.Models.PathModel>> Get(int locationId, string computerName)
{
// Built exactly like Create's array. A change to the parameter order in the interface must be made
// here, in the Type array and in the explicit copy.
var arguments = new object[] { locationId, computerName };
// The returned task yields an ApiResponse<PathModel>. A cast to any other T would throw, because
// the function's actual return type is fixed by the builder.
return (System.Threading.Tasks.Task<ApiResponse<Dispatch.Models.PathModel>>)((System.Func<System.Net.Http.HttpClient,object[],object>)requestBuilder.BuildRestResultFuncForMethod("Get", new Type[] { typeof(int), typeof(string) } ))(Client, arguments);
}
 /// <inheritdoc />
public System.Threading.Tasks.Task<ApiResponse<bool>> Update(Dispatch.Models.PathModel pathModel)
{
// The whole PathModel is passed as the single argument.
var arguments = new object[] { pathModel };
// Keyed on "Update" with typeof(PathModel). That type must equal the interface parameter type
// exactly for the lookup to match.
return (System.Threading.Tasks.Task<ApiResponse<bool>>)((System.Func<System.Net.Http.HttpClient,object[],object>)requestBuilder.BuildRestResultFuncForMethod("Update", new Type[] { typeof(Dispatch.Models.PathModel) } ))(Client, arguments);
}
 /// <inheritdoc />
System.Threading.Tasks.Task<ApiResponse<int>> global::Dispatch.DataAccess.IPathData.Create(int locationId, string computerName)
{
// The explicit copy of Create. Its arrays must stay identical to those in the public Create.
var arguments = new object[] { locationId, computerName };
return (System.Threading.Tasks.Task<ApiResponse<int>>)((System.Func<System.Net.Http.HttpClient,object[],object>)requestBuilder.BuildRestResultFuncForMethod("Create", new Type[] { typeof(int), typeof(string) } ))(Client, arguments);
}
 /// <inheritdoc />
System.Threading.Tasks.Task<ApiResponse<Dispatch.Models.PathModel>> global::Dispatch.DataAccess.IPathData.Get(int locationId, string computerName)
{
// The explicit copy of Get, built the same way.
var arguments = new object[] { locationId, computerName };
return (System.Threading.Tasks.Task<ApiResponse<Dispatch.Models.PathModel>>)((System.Func<System.Net.Http.HttpClient,object[],object>)requestBuilder.BuildRestResultFuncForMethod("Get", new Type[] { typeof(int), typeof(string) } ))(Client, arguments);
}
 /// <inheritdoc />
System.Threading.Tasks.Task<ApiResponse<bool>> global::Dispatch.DataAccess.IPathData.Update(Dispatch.Models.PathModel pathModel)
{
// The explicit copy of Update.
var arguments = new object[] { pathModel };
return (System.Threading.Tasks.Task<ApiResponse<bool>>)((System.Func<System.Net.Http.HttpClient,object[],object>)requestBuilder.BuildRestResultFuncForMethod("Update", new Type[] { typeof(Dispatch.Models.PathModel) } ))(Client, arguments);
}
}
///<inheritdoc cref="global::Dispatch.DataAccess.IPaymentMethodData"/>
[System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
[System.Diagnostics.DebuggerNonUserCode]
[DispatchRefitInternalGenerated.Preserve]
[System.Reflection.Obfuscation(Exclude=true)]
[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
class DispatchDataAccessIPaymentMethodData: global::Dispatch.DataAccess.IPaymentMethodData
{
/// <inheritdoc />
public System.Net.Http.HttpClient Client { get; }
/// <summary>
/// The request builder for the payment-method interface. This class wraps a single operation.
/// </summary>
readonly IRequestBuilder requestBuilder;

/// <inheritdoc />
public DispatchDataAccessIPaymentMethodData(System.Net.Http.HttpClient client, IRequestBuilder requestBuilder)
{
// The constructor only stores its arguments. No request is made until Get is called.
Client = client;
this.requestBuilder = requestBuilder;
}
 /// <inheritdoc />
public System.Threading.Tasks.Task<ApiResponse<System.Collections.Generic.List<Common.DTOs.Tow.PaymentMethodDto>>> Get(string searchTerm)
{
// searchTerm may be null or empty. It is passed through as is, and this code applies no filtering
// of its own.
var arguments = new object[] { searchTerm };
// The result type is a List of PaymentMethodDto inside ApiResponse, so callers should check the
// response before using its content.
return (System.Threading.Tasks.Task<ApiResponse<System.Collections.Generic.List<Common.DTOs.Tow.PaymentMethodDto>>>)((System.Func<System.Net.Http.HttpClient,object[],object>)requestBuilder.BuildRestResultFuncForMethod("Get", new Type[] { typeof(string) } ))(Client, arguments);
}
 /// <inheritdoc />
System.Threading.Tasks.Task<ApiResponse<System.Collections.Generic.List<Common.DTOs.Tow.PaymentMethodDto>>> global::Dispatch.DataAccess.IPaymentMethodData.Get(string searchTerm)
{
// The explicit copy of Get. It must stay identical to the public one above.
var arguments = new object[] { searchTerm };
return (System.Threading.Tasks.Task<ApiResponse<System.Collections.Generic.List<Common.DTOs.Tow.PaymentMethodDto>>>)((System.Func<System.Net.Http.HttpClient,object[],object>)requestBuilder.BuildRestResultFuncForMethod("Get", new Type[] { typeof(string) } ))(Client, arguments);
}
}
///<inheritdoc cref="global::Dispatch.DataAccess.IPendingAccountData"/>
[System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
[System.Diagnostics.DebuggerNonUserCode]
[DispatchRefitInternalGenerated.Preserve]
[System.Reflection.Obfuscation(Exclude=true)]
[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
class DispatchDataAccessIPendingAccountData: global::Dispatch.DataAccess.IPendingAccountData
{
/// <inheritdoc />
public System.Net.Http.HttpClient Client { get; }
/// <summary>
/// The request builder for the pending-account interface. It is shared by its six operations.
/// </summary>
readonly IRequestBuilder requestBuilder;

/// <inheritdoc />
public DispatchDataAccessIPendingAccountData(System.Net.Http.HttpClient client, IRequestBuilder requestBuilder)
{
// The same two-field setup as the other classes. Neither argument is validated.
Client = client;
this.requestBuilder = requestBuilder;
}
 /// <inheritdoc />
public System.Threading.Tasks.Task<ApiResponse<bool>> Create(Common.DTOs.PendingAccount.PendingAccountDto pendingAccount)
{
// Create takes the whole DTO and returns ApiResponse<bool>, unlike the Create methods of the path,
// phone and police-department interfaces, which return ApiResponse<int>.
var arguments = new object[] { pendingAccount };
return (System.Threading.Tasks.Task<ApiResponse<bool>>)((System.Func<System.Net.Http.HttpClient,object[],object>)requestBuilder.BuildRestResultFuncForMethod("Create", new Type[] { typeof(Common.DTOs.PendingAccount.PendingAccountDto) } ))(Client, arguments);
}
 /// <inheritdoc />
public System.Threading.Tasks.Task<ApiResponse<bool>> Delete(int id)
{
// Delete and Get both take a single int. Only their name strings tell them apart in the lookup.
var arguments = new object[] { id };
return (System.Threading.Tasks.Task<ApiResponse<bool>>)((System.Func<System.Net.Http.HttpClient,object[],object>)requestBuilder.BuildRestResultFuncForMethod("Delete", new Type[] { typeof(int) } ))(Client, arguments);
}
 /// <inheritdoc />
public System.Threading.Tasks.Task<ApiResponse<Common.DTOs.PendingAccount.PendingAccountDto>> Get(int id)
{
// The id is boxed as the only element. The matching Type array is typeof(int).
var arguments = new object[] { id };
return (System.Threading.Tasks.Task<ApiResponse<Common.DTOs.PendingAccount.PendingAccountDto>>)((System.Func<System.Net.Http.HttpClient,object[],object>)requestBuilder.BuildRestResultFuncForMethod("Get", new Type[] { typeof(int) } ))(Client, arguments);
}
 /// <inheritdoc />
public System.Threading.Tasks.Task<ApiResponse<System.Collections.Generic.List<Common.DTOs.PendingAccount.PendingAccountDto>>> GetAll()
{
// GetAll has no parameters, so both the argument array and the Type array are empty. The lookup
// matches on the name with zero parameter types.
var arguments = new object[] {  };
// An empty Type array is still passed rather than omitted, so the lookup for GetAll has an
// explicit type list to match on.
return (System.Threading.Tasks.Task<ApiResponse<System.Collections.Generic.List<Common.DTOs.PendingAccount.PendingAccountDto>>>)((System.Func<System.Net.Http.HttpClient,object[],object>)requestBuilder.BuildRestResultFuncForMethod("GetAll", new Type[] {  } ))(Client, arguments);
}
 /// <inheritdoc />
public System.Threading.Tasks.Task<ApiResponse<Common.DTOs.PendingAccount.PendingAccountDto>> GetByAccount(int accountId)
{
// GetByAccount also takes one int, so it is separated from Get and Delete only by its name string.
var arguments = new object[] { accountId };
return (System.Threading.Tasks.Task<ApiResponse<Common.DTOs.PendingAccount.PendingAccountDto>>)((System.Func<System.Net.Http.HttpClient,object[],object>)requestBuilder.BuildRestResultFuncForMethod("GetByAccount", new Type[] { typeof(int) } ))(Client, arguments);
}
 /// <inheritdoc />
public System.Threading.Tasks.Task<ApiResponse<bool>> Update(Common.DTOs.PendingAccount.PendingAccountDto pendingAccount)
{
// Update passes the same DTO type as Create. The name string selects which request is built.
var arguments = new object[] { pendingAccount };
return (System.Threading.Tasks.Task<ApiResponse<bool>>)((System.Func<System.Net.Http.HttpClient,object[],object>)requestBuilder.BuildRestResultFuncForMethod("Update", new Type[] { typeof(Common.DTOs.PendingAccount.PendingAccountDto) } ))(Client, arguments);
}
 /// <inheritdoc />
System.Threading.Tasks.Task<ApiResponse<bool>> global::Dispatch.DataAccess.IPendingAccountData.Create(Common.DTOs.PendingAccount.PendingAccountDto pendingAccount)
{
// The explicit copy of Create. Keep both copies in step.
var arguments = new object[] { pendingAccount };
return (System.Threading.Tasks.Task<ApiResponse<bool>>)((System.Func<System.Net.Http.HttpClient,object[],object>)requestBuilder.BuildRestResultFuncForMethod("Create", new Type[] { typeof(Common.DTOs.PendingAccount.PendingAccountDto) } ))(Client, arguments);
}
 /// <inheritdoc />
System.Threading.Tasks.Task<ApiResponse<bool>> global::Dispatch.DataAccess.IPendingAccountData.Delete(int id)
{
// The explicit copy of Delete.
var arguments = new object[] { id };
return (System.Threading.Tasks.Task<ApiResponse<bool>>)((System.Func<System.Net.Http.HttpClient,object[],object>)requestBuilder.BuildRestResultFuncForMethod("Delete", new Type[] { typeof(int) } ))(Client, arguments);
}
 /// <inheritdoc />
System.Threading.Tasks.Task<ApiResponse<Common.DTOs.PendingAccount.PendingAccountDto>> global::Dispatch.DataAccess.IPendingAccountData.Get(int id)
{
// The explicit copy of Get.
var arguments = new object[] { id };
return (System.Threading.Tasks.Task<ApiResponse<Common.DTOs.PendingAccount.PendingAccountDto>>)((System.Func<System.Net.Http.HttpClient,object[],object>)requestBuilder.BuildRestResultFuncForMethod("Get", new Type[] { typeof(int) } ))(Client, arguments);
}
 /// <inheritdoc />
System.Threading.Tasks.Task<ApiResponse<System.Collections.Generic.List<Common.DTOs.PendingAccount.PendingAccountDto>>> global::Dispatch.DataAccess.IPendingAccountData.GetAll()
{
// The explicit copy of GetAll, with the same pair of empty arrays.
var arguments = new object[] {  };
return (System.Threading.Tasks.Task<ApiResponse<System.Collections.Generic.List<Common.DTOs.PendingAccount.PendingAccountDto>>>)((System.Func<System.Net.Http.HttpClient,object[],object>)requestBuilder.BuildRestResultFuncForMethod("GetAll", new Type[] {  } ))(Client, arguments);
}
 /// <inheritdoc />
System.Threading.Tasks.Task<ApiResponse<Common.DTOs.PendingAccount.PendingAccountDto>> global::Dispatch.DataAccess.IPendingAccountData.GetByAccount(int accountId)
{
// The explicit copy of GetByAccount.
var arguments = new object[] { accountId };
return (System.Threading.Tasks.Task<ApiResponse<Common.DTOs.PendingAccount.PendingAccountDto>>)((System.Func<System.Net.Http.HttpClient,object[],object>)requestBuilder.BuildRestResultFuncForMethod("GetByAccount", new Type[] { typeof(int) } ))(Client, arguments);
}
 /// <inheritdoc />
System.Threading.Tasks.Task<ApiResponse<bool>> global::Dispatch.DataAccess.IPendingAccountData.Update(Common.DTOs.PendingAccount.PendingAccountDto pendingAccount)
{
// The explicit copy of Update.
var arguments = new object[] { pendingAccount };
return (System.Threading.Tasks.Task<ApiResponse<bool>>)((System.Func<System.Net.Http.HttpClient,object[],object>)requestBuilder.BuildRestResultFuncForMethod("Update", new Type[] { typeof(Common.DTOs.PendingAccount.PendingAccountDto) } ))(Client, arguments);
}
}
///<inheritdoc cref="global::Dispatch.DataAccess.IPhoneData"/>
[System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
[System.Diagnostics.DebuggerNonUserCode]
[DispatchRefitInternalGenerated.Preserve]
[System.Reflection.Obfuscation(Exclude=true)]
[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
class DispatchDataAccessIPhoneData: global::Dispatch.DataAccess.IPhoneData
{
/// <inheritdoc />
public System.Net.Http.HttpClient Client { get; }
/// <summary>
/// The request builder for the phone interface. It is set once in the constructor.
/// </summary>
readonly IRequestBuilder requestBuilder;

/// <inheritdoc />
public DispatchDataAccessIPhoneData(System.Net.Http.HttpClient client, IRequestBuilder requestBuilder)
{
// Stores the client and builder used by all four phone operations.
Client = client;
this.requestBuilder = requestBuilder;
}
 /// <inheritdoc />
public System.Threading.Tasks.Task<ApiResponse<int>> Create(int residentId, string phoneNumber)
{
// residentId is at index 0 and phoneNumber at index 1. The pair must line up with typeof(int),
// typeof(string) below.
var arguments = new object[] { residentId, phoneNumber };
// Returns ApiResponse<int>, so the task yields an int value wrapped with the response details.
return (System.Threading.Tasks.Task<ApiResponse<int>>)((System.Func<System.Net.Http.HttpClient,object[],object>)requestBuilder.BuildRestResultFuncForMethod("Create", new Type[] { typeof(int), typeof(string) } ))(Client, arguments);
}
 /// <inheritdoc />
public System.Threading.Tasks.Task<ApiResponse<bool>> Delete(int id)
{
// A single boxed id. Delete is matched by name and typeof(int).
var arguments = new object[] { id };
return (System.Threading.Tasks.Task<ApiResponse<bool>>)((System.Func<System.Net.Http.HttpClient,object[],object>)requestBuilder.BuildRestResultFuncForMethod("Delete", new Type[] { typeof(int) } ))(Client, arguments);
}
 /// <inheritdoc />
public System.Threading.Tasks.Task<ApiResponse<Dispatch.Models.PhoneModel>> GetByPhoneNumber(string phoneNumber)
{
// phoneNumber is passed as given, with no trimming or formatting here.
var arguments = new object[] { phoneNumber };
// The result is a single PhoneModel, while GetByresident below returns a List of a different type,
// PhoneNumberModel.
return (System.Threading.Tasks.Task<ApiResponse<Dispatch.Models.PhoneModel>>)((System.Func<System.Net.Http.HttpClient,object[],object>)requestBuilder.BuildRestResultFuncForMethod("GetByPhoneNumber", new Type[] { typeof(string) } ))(Client, arguments);
}
 /// <inheritdoc />
public System.Threading.Tasks.Task<ApiResponse<System.Collections.Generic.List<Dispatch.Models.Phone.PhoneNumberModel>>> GetByresident(int residentId)
{
// A single boxed residentId.
var arguments = new object[] { residentId };
// The name string "GetByresident" must equal the interface method name exactly, including its
// casing, for the lookup to match.
return (System.Threading.Tasks.Task<ApiResponse<System.Collections.Generic.List<Dispatch.Models.Phone.PhoneNumberModel>>>)((System.Func<System.Net.Http.HttpClient,object[],object>)requestBuilder.BuildRestResultFuncForMethod("GetByresident", new Type[] { typeof(int) } ))(Client, arguments);
}
 /// <inheritdoc />
System.Threading.Tasks.Task<ApiResponse<int>> global::Dispatch.DataAccess.IPhoneData.Create(int residentId, string phoneNumber)
{
// The explicit copy of Create. Its argument order must equal the public copy's.
var arguments = new object[] { residentId, phoneNumber };
return (System.Threading.Tasks.Task<ApiResponse<int>>)((System.Func<System.Net.Http.HttpClient,object[],object>)requestBuilder.BuildRestResultFuncForMethod("Create", new Type[] { typeof(int), typeof(string) } ))(Client, arguments);
}
 /// <inheritdoc />
System.Threading.Tasks.Task<ApiResponse<bool>> global::Dispatch.DataAccess.IPhoneData.Delete(int id)
{
// The explicit copy of Delete.
var arguments = new object[] { id };
return (System.Threading.Tasks.Task<ApiResponse<bool>>)((System.Func<System.Net.Http.HttpClient,object[],object>)requestBuilder.BuildRestResultFuncForMethod("Delete", new Type[] { typeof(int) } ))(Client, arguments);
}
 /// <inheritdoc />
System.Threading.Tasks.Task<ApiResponse<Dispatch.Models.PhoneModel>> global::Dispatch.DataAccess.IPhoneData.GetByPhoneNumber(string phoneNumber)
{
// The explicit copy of GetByPhoneNumber.
var arguments = new object[] { phoneNumber };
return (System.Threading.Tasks.Task<ApiResponse<Dispatch.Models.PhoneModel>>)((System.Func<System.Net.Http.HttpClient,object[],object>)requestBuilder.BuildRestResultFuncForMethod("GetByPhoneNumber", new Type[] { typeof(string) } ))(Client, arguments);
}
 /// <inheritdoc />
System.Threading.Tasks.Task<ApiResponse<System.Collections.Generic.List<Dispatch.Models.Phone.PhoneNumberModel>>> global::Dispatch.DataAccess.IPhoneData.GetByresident(int residentId)
{
// The explicit copy of GetByresident, with the same exact name string.
var arguments = new object[] { residentId };
return (System.Threading.Tasks.Task<ApiResponse<System.Collections.Generic.List<Dispatch.Models.Phone.PhoneNumberModel>>>)((System.Func<System.Net.Http.HttpClient,object[],object>)requestBuilder.BuildRestResultFuncForMethod("GetByresident", new Type[] { typeof(int) } ))(Client, arguments);
}
}
///<inheritdoc cref="global::Dispatch.DataAccess.IPoliceDepartmentData"/>
[System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
[System.Diagnostics.DebuggerNonUserCode]
[DispatchRefitInternalGenerated.Preserve]
[System.Reflection.Obfuscation(Exclude=true)]
[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
class DispatchDataAccessIPoliceDepartmentData: global::Dispatch.DataAccess.IPoliceDepartmentData
{
/// <inheritdoc />
public System.Net.Http.HttpClient Client { get; }
/// <summary>
/// The request builder for the police-department interface, which has two overloads named Get.
/// </summary>
readonly IRequestBuilder requestBuilder;

/// <inheritdoc />
public DispatchDataAccessIPoliceDepartmentData(System.Net.Http.HttpClient client, IRequestBuilder requestBuilder)
{
// Only stores the two dependencies.
Client = client;
this.requestBuilder = requestBuilder;
}
 /// <inheritdoc />
public System.Threading.Tasks.Task<ApiResponse<int>> Create(Common.DTOs.Police.PoliceDepartmentDto policeDepartment)
{
// The whole DTO is the only argument. Create returns the int result wrapped in ApiResponse.
var arguments = new object[] { policeDepartment };
return (System.Threading.Tasks.Task<ApiResponse<int>>)((System.Func<System.Net.Http.HttpClient,object[],object>)requestBuilder.BuildRestResultFuncForMethod("Create", new Type[] { typeof(Common.DTOs.Police.PoliceDepartmentDto) } ))(Client, arguments);
}
 /// <inheritdoc />
public System.Threading.Tasks.Task<ApiResponse<System.Collections.Generic.List<Common.DTOs.Police.PoliceDepartmentNameDto>>> Get(System.Collections.Generic.List<int> locations)
{
// Two overloads share the name Get, so the Type array is what separates them. For example, Get(new
// List<int>{3, 7}) sends [list] with typeof(List<int>) and expects a list of name DTOs. Get(5)
// sends [5] with typeof(int) and expects one full DTO.
var arguments = new object[] { locations };
// If this Type array were changed to typeof(int), the lookup would bind to the other Get overload.
// Its function returns a different task type, so the cast here would then throw
// InvalidCastException.
return (System.Threading.Tasks.Task<ApiResponse<System.Collections.Generic.List<Common.DTOs.Police.PoliceDepartmentNameDto>>>)((System.Func<System.Net.Http.HttpClient,object[],object>)requestBuilder.BuildRestResultFuncForMethod("Get", new Type[] { typeof(System.Collections.Generic.List<int>) } ))(Client, arguments);
}
 /// <inheritdoc />
public System.Threading.Tasks.Task<ApiResponse<Common.DTOs.Police.PoliceDepartmentDto>> Get(int id)
{
// The int overload of Get. The boxed id goes in alone.
var arguments = new object[] { id };
// The task yields one PoliceDepartmentDto, not the name DTO list that the List overload returns.
return (System.Threading.Tasks.Task<ApiResponse<Common.DTOs.Police.PoliceDepartmentDto>>)((System.Func<System.Net.Http.HttpClient,object[],object>)requestBuilder.BuildRestResultFuncForMethod("Get", new Type[] { typeof(int) } ))(Client, arguments);
}
 /// <inheritdoc />
public System.Threading.Tasks.Task<ApiResponse<System.Collections.Generic.List<Common.DTOs.Police.PoliceDepartmentNameDto>>> GetAll()
{
// No parameters, so both arrays are empty.
var arguments = new object[] {  };
// GetAll yields the same list-of-name-DTO type as the List overload of Get, but it is resolved by
// a different name.
return (System.Threading.Tasks.Task<ApiResponse<System.Collections.Generic.List<Common.DTOs.Police.PoliceDepartmentNameDto>>>)((System.Func<System.Net.Http.HttpClient,object[],object>)requestBuilder.BuildRestResultFuncForMethod("GetAll", new Type[] {  } ))(Client, arguments);
}
 /// <inheritdoc />
public System.Threading.Tasks.Task<ApiResponse<System.Collections.Generic.List<Common.DTOs.Police.PoliceDepartmentNameDto>>> GetNames(System.Collections.Generic.List<int> locations, string searchTerm)
{
// locations is at index 0 and searchTerm at index 1. Either may be null, because this code only
// boxes them.
var arguments = new object[] { locations, searchTerm };
// The Type array lists typeof(List<int>) and then typeof(string), matching the argument order
// above.
return (System.Threading.Tasks.Task<ApiResponse<System.Collections.Generic.List<Common.DTOs.Police.PoliceDepartmentNameDto>>>)((System.Func<System.Net.Http.HttpClient,object[],object>)requestBuilder.BuildRestResultFuncForMethod("GetNames", new Type[] { typeof(System.Collections.Generic.List<int>), typeof(string) } ))(Client, arguments);
}
 /// <inheritdoc />
public System.Threading.Tasks.Task<ApiResponse<bool>> Update(Common.DTOs.Police.PoliceDepartmentDto policeDepartment)
{
// Update sends the full DTO and returns ApiResponse<bool>.
var arguments = new object[] { policeDepartment };
// Update shares its parameter type with Create, so the name string alone selects the request.
return (System.Threading.Tasks.Task<ApiResponse<bool>>)((System.Func<System.Net.Http.HttpClient,object[],object>)requestBuilder.BuildRestResultFuncForMethod("Update", new Type[] { typeof(Common.DTOs.Police.PoliceDepartmentDto) } ))(Client, arguments);
}
 /// <inheritdoc />
System.Threading.Tasks.Task<ApiResponse<int>> global::Dispatch.DataAccess.IPoliceDepartmentData.Create(Common.DTOs.Police.PoliceDepartmentDto policeDepartment)
{
// The explicit copy of Create.
var arguments = new object[] { policeDepartment };
return (System.Threading.Tasks.Task<ApiResponse<int>>)((System.Func<System.Net.Http.HttpClient,object[],object>)requestBuilder.BuildRestResultFuncForMethod("Create", new Type[] { typeof(Common.DTOs.Police.PoliceDepartmentDto) } ))(Client, arguments);
}
 /// <inheritdoc />
System.Threading.Tasks.Task<ApiResponse<System.Collections.Generic.List<Common.DTOs.Police.PoliceDepartmentNameDto>>> global::Dispatch.DataAccess.IPoliceDepartmentData.Get(System.Collections.Generic.List<int> locations)
{
// The explicit copy of the List overload of Get. Its Type array must stay typeof(List<int>).
var arguments = new object[] { locations };
return (System.Threading.Tasks.Task<ApiResponse<System.Collections.Generic.List<Common.DTOs.Police.PoliceDepartmentNameDto>>>)((System.Func<System.Net.Http.HttpClient,object[],object>)requestBuilder.BuildRestResultFuncForMethod("Get", new Type[] { typeof(System.Collections.Generic.List<int>) } ))(Client, arguments);
}
 /// <inheritdoc />
System.Threading.Tasks.Task<ApiResponse<Common.DTOs.Police.PoliceDepartmentDto>> global::Dispatch.DataAccess.IPoliceDepartmentData.Get(int id)
{
// The explicit copy of the int overload of Get.
var arguments = new object[] { id };
return (System.Threading.Tasks.Task<ApiResponse<Common.DTOs.Police.PoliceDepartmentDto>>)((System.Func<System.Net.Http.HttpClient,object[],object>)requestBuilder.BuildRestResultFuncForMethod("Get", new Type[] { typeof(int) } ))(Client, arguments);
}
 /// <inheritdoc />
System.Threading.Tasks.Task<ApiResponse<System.Collections.Generic.List<Common.DTOs.Police.PoliceDepartmentNameDto>>> global::Dispatch.DataAccess.IPoliceDepartmentData.GetAll()
{
// The explicit copy of GetAll.
var arguments = new object[] {  };
return (System.Threading.Tasks.Task<ApiResponse<System.Collections.Generic.List<Common.DTOs.Police.PoliceDepartmentNameDto>>>)((System.Func<System.Net.Http.HttpClient,object[],object>)requestBuilder.BuildRestResultFuncForMethod("GetAll", new Type[] {  } ))(Client, arguments);
}
 /// <inheritdoc />
System.Threading.Tasks.Task<ApiResponse<System.Collections.Generic.List<Common.DTOs.Police.PoliceDepartmentNameDto>>> global::Dispatch.DataAccess.IPoliceDepartmentData.GetNames(System.Collections.Generic.List<int> locations, string searchTerm)
{
// The explicit copy of GetNames. The two-element order must stay locations, then searchTerm.
var arguments = new object[] { locations, searchTerm };
return (System.Threading.Tasks.Task<ApiResponse<System.Collections.Generic.List<Common.DTOs.Police.PoliceDepartmentNameDto>>>)((System.Func<System.Net.Http.HttpClient,object[],object>)requestBuilder.BuildRestResultFuncForMethod("GetNames", new Type[] { typeof(System.Collections.Generic.List<int>), typeof(string) } ))(Client, arguments);
}
 /// <inheritdoc />
System.Threading.Tasks.Task<ApiResponse<bool>> global::Dispatch.DataAccess.IPoliceDepartmentData.Update(Common.DTOs.Police.PoliceDepartmentDto policeDepartment)
{
// The explicit copy of Update.
var arguments = new object[] { policeDepartment };
return (System.Threading.Tasks.Task<ApiResponse<bool>>)((System.Func<System.Net.Http.HttpClient,object[],object>)requestBuilder.BuildRestResultFuncForMethod("Update", new Type[] { typeof(Common.DTOs.Police.PoliceDepartmentDto) } ))(Client, arguments);
}
}
///<inheritdoc cref="global::Dispatch.DataAccess.IPropertyManagementData"/>
[System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
[System.Diagnostics.DebuggerNonUserCode]
[DispatchRefitInternalGenerated.Preserve]
[System.Reflection.Obfuscation(Exclude=true)]
[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
partial class DispatchDataAccessIPropertyManagementData: global::Dispatch.DataAccess.IPropertyManagementData
{
/// <inheritdoc />
public System.Net.Http.HttpClient Client { get; }
/// <summary>
/// The request builder for the property-management interface. It has a single operation.
/// </summary>
readonly IRequestBuilder requestBuilder;

/// <inheritdoc />
public DispatchDataAccessIPropertyManagementData(System.Net.Http.HttpClient client, IRequestBuilder requestBuilder)
{
// Stores the client and builder and sends nothing.
Client = client;
this.requestBuilder = requestBuilder;
}
 /// <inheritdoc />
public System.Threading.Tasks.Task<ApiResponse<int>> AddEmailAddressToAllAccounts(int id, string email)
{
// id is at index 0 and email at index 1, matching typeof(int), typeof(string) below. The email
// string is passed through unchecked.
var arguments = new object[] { id, email };
// Resolved by the full method name and the (int, string) type list. The task yields the int
// carried in the ApiResponse.
return (System.Threading.Tasks.Task<ApiResponse<int>>)((System.Func<System.Net.Http.HttpClient,object[],object>)requestBuilder.BuildRestResultFuncForMethod("AddEmailAddressToAllAccounts", new Type[] { typeof(int), typeof(string) } ))(Client, arguments);
}
}
}
}
