/*
 * Implements four data-access interfaces (tow yards, users, user locations and vehicle buyers) as
 * HTTP clients built on Refit's IRequestBuilder. Every interface method follows one pattern. It
 * packs its parameters into an object array in declared order and asks the request builder for a
 * delegate keyed by the method's name and parameter types. It then invokes that delegate with the
 * class's HttpClient and the array, and casts the returned object to the declared Task of
 * ApiResponse. The constructors set the client and builder once, and every later call reuses them.
 * Compiler warnings are switched off for the whole body and restored after the namespace closes.
 */
#pragma warning disable
namespace Refit.Implementation
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using System.ComponentModel;
    using System.Net.Http;
    using System.Reflection;
    using System.Runtime.ExceptionServices;
    using System.Threading.Tasks;
    using static System.Net.Http.HttpCompletionOption;
    using Refit;
    using DispatchRefitInternalGenerated;

    internal static partial class GeneratedDispatch
    {
partial class DispatchDataAccessITowYardData : Dispatch.DataAccess.ITowYardData
{
    /// <summary>
    /// Explicit implementation of ITowYardData.GetAll, so it is reached only through an
    /// ITowYardData reference. The builder returns a plain object, and so does the delegate it
    /// produces. Both casts are therefore checked only at run time: if the builder's result does
    /// not match this signature, the call throws InvalidCastException rather than failing to
    /// compile.
    /// </summary>
    System.Threading.Tasks.Task<ApiResponse<System.Collections.Generic.List<Dispatch.Models.TowYardModel>>> global::Dispatch.DataAccess.ITowYardData.GetAll()
    {
        // With no parameters the array is empty, but it is still passed to the delegate, so every
        // method here invokes it the same way with two arguments.
        var arguments = new object[] {  };
        // The lookup by name and parameter types runs each time this method is called. Its
        // delegate is invoked straight away, and the task it returns goes back to the caller
        // without being awaited here.
        return (Task<ApiResponse<System.Collections.Generic.List<Dispatch.Models.TowYardModel>>>) ((Func<HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod(
            "GetAll",
            
            new Type[] {  }
            ,
            null
            ) ) (Client, arguments);
    }
    /// <summary>
    /// The type array holding a single typeof(int) is what lets the builder tell this method apart
    /// from GetAll. The int locationId is boxed into the object array.
    /// </summary>
    System.Threading.Tasks.Task<ApiResponse<System.Collections.Generic.List<Dispatch.Models.TowYardModel>>> global::Dispatch.DataAccess.ITowYardData.GetByLocation(int locationId)
    {
        // Position matters: element 0 is the boxed locationId and must line up with typeof(int) at
        // index 0 of the type array below.
        var arguments = new object[] { locationId };
        // If the name string "GetByLocation" stopped matching the interface method, the builder
        // could not resolve it and the call would fail before any request was sent.
        return (Task<ApiResponse<System.Collections.Generic.List<Dispatch.Models.TowYardModel>>>) ((Func<HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod(
            "GetByLocation",
            new Type[] { typeof(int) }
            ,
            null
            ) ) (Client, arguments);
    }
    /// <summary>
    /// The towYard model is placed in the array exactly as given, null included. Whatever the
    /// builder's delegate does with it decides the request body, and the outcome arrives as an
    /// ApiResponse wrapping a bool.
    /// </summary>
    System.Threading.Tasks.Task<ApiResponse<bool>> global::Dispatch.DataAccess.ITowYardData.Update(Dispatch.Models.TowYardModel towYard)
    {
        var arguments = new object[] { towYard };
        return (Task<ApiResponse<bool>>) ((Func<HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod(
            "Update",
            new Type[] { typeof(Dispatch.Models.TowYardModel) }
            ,
            null
            ) ) (Client, arguments);
    }
}
/// <summary>
/// Implements IUserData with two sets of bodies. The public methods run when the variable is typed
/// as this class, and the explicit interface implementations run through an IUserData reference.
/// Both sets build identical argument and type arrays, so either path sends the same request, and
/// any change to one must be mirrored in the other. The attributes keep the class out of
/// code-coverage figures and editor listings and let the debugger step over it.
/// </summary>
[ExcludeFromCodeCoverage]
[DebuggerNonUserCode]
[Preserve]
[Obfuscation(Exclude = true)]
[EditorBrowsable(EditorBrowsableState.Never)]
class DispatchDataAccessIUserData : Dispatch.DataAccess.IUserData
{
    /// <summary>
    /// Turns a method name and a parameter-type list into a callable request delegate. It is
    /// readonly, so each instance keeps the single builder handed to its constructor.
    /// </summary>
    readonly IRequestBuilder requestBuilder;

    /// <summary>
    /// Stores both dependencies as supplied with no null check. A null builder would surface as a
    /// NullReferenceException on the first method call.
    /// </summary>
    public DispatchDataAccessIUserData(HttpClient client, IRequestBuilder requestBuilder)
    {
        // Client is get-only, so this constructor is the one place it can be assigned, and all
        // requests from this instance share this HttpClient.
        Client = client;
        this.requestBuilder = requestBuilder;
    }

    /// <summary>
    /// Public, so code holding this class can reach the HttpClient. Each method passes it as the
    /// delegate's first argument.
    /// </summary>
    public HttpClient Client { get; }
    /// <summary>
    /// Boxes id and truckId into a two-element array. Swapping them in the array while leaving the
    /// type array unchanged would still resolve the same method, but would hand the values to the
    /// wrong parameters, because the arguments are matched by position.
    /// </summary>
    public Task<ApiResponse<bool>> AssignTruck(int id, int truckId)
    {
        // Order here is id then truckId, mirroring the parameter list and the two typeof(int)
        // entries.
        var arguments = new object[] { id, truckId };
        return (Task<ApiResponse<bool>>) ((Func<HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod(
            "AssignTruck",
            new Type[] { typeof(int), typeof(int) }
            ,
            null
            ) ) (Client, arguments);
    }
    /// <summary>
    /// The password model is the single argument. The builder resolves ChangePassword by that model
    /// type, and the response wraps a bool.
    /// </summary>
    public Task<ApiResponse<bool>> ChangePassword(Dispatch.Models.User.ChangePasswordModel password)
    {
        var arguments = new object[] { password };
        return (Task<ApiResponse<bool>>) ((Func<HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod(
            "ChangePassword",
            new Type[] { typeof(Dispatch.Models.User.ChangePasswordModel) }
            ,
            null
            ) ) (Client, arguments);
    }
    /// <summary>
    /// User Create returns an ApiResponse of bool, unlike vehicle-buyer Create further down, whose
    /// response carries an int. Each cast must name its own result type.
    /// </summary>
    public Task<ApiResponse<bool>> Create(Dispatch.Models.UserCreateUpdateModel user)
    {
        var arguments = new object[] { user };
        return (Task<ApiResponse<bool>>) ((Func<HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod(
            "Create",
            new Type[] { typeof(Dispatch.Models.UserCreateUpdateModel) }
            ,
            null
            ) ) (Client, arguments);
    }
    /// <summary>
    /// First of three Get overloads. The name "Get" alone is ambiguous, so the type array
    /// (List&lt;int&gt;, UserType, bool) is what makes the builder pick this overload. Changing a
    /// parameter type in the signature without changing the matching typeof entry would point the
    /// lookup at a different overload or at none.
    /// </summary>
    public Task<ApiResponse<System.Collections.Generic.List<Common.DTOs.User.UserNameDto>>> Get(System.Collections.Generic.List<int> locations, Dispatch.Models.UserType userType, bool includeInactive)
    {
        // locations goes in as one reference. The order locations, userType, includeInactive must
        // match the type array exactly.
        var arguments = new object[] { locations, userType, includeInactive };
        return (Task<ApiResponse<System.Collections.Generic.List<Common.DTOs.User.UserNameDto>>>) ((Func<HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod(
            "Get",
            new Type[] { typeof(System.Collections.Generic.List<int>), typeof(Dispatch.Models.UserType), typeof(bool) }
            ,
            null
            ) ) (Client, arguments);
    }
    /// <summary>
    /// Second Get overload. Its two-entry type array (List&lt;int&gt;, bool) differs in length from
    /// the first, so the two cannot resolve to the same method. It returns UserManagementModel
    /// items instead of UserNameDto.
    /// </summary>
    public Task<ApiResponse<System.Collections.Generic.List<Dispatch.Models.UserManagementModel>>> Get(System.Collections.Generic.List<int> locations, bool includeInactive)
    {
        var arguments = new object[] { locations, includeInactive };
        return (Task<ApiResponse<System.Collections.Generic.List<Dispatch.Models.UserManagementModel>>>) ((Func<HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod(
            "Get",
            new Type[] { typeof(System.Collections.Generic.List<int>), typeof(bool) }
            ,
            null
            ) ) (Client, arguments);
    }
    /// <summary>
    /// Third Get overload, keyed by a single typeof(int). It returns one UserCreateUpdateModel
    /// rather than a list.
    /// </summary>
    public Task<ApiResponse<Dispatch.Models.UserCreateUpdateModel>> Get(int id)
    {
        var arguments = new object[] { id };
        return (Task<ApiResponse<Dispatch.Models.UserCreateUpdateModel>>) ((Func<HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod(
            "Get",
            new Type[] { typeof(int) }
            ,
            null
            ) ) (Client, arguments);
    }
    /// <summary>
    /// Takes one int id like the third Get overload, but the different name keeps the lookups
    /// apart. It returns a single UserNameDto.
    /// </summary>
    public Task<ApiResponse<Common.DTOs.User.UserNameDto>> GetDriverAndTruck(int id)
    {
        var arguments = new object[] { id };
        return (Task<ApiResponse<Common.DTOs.User.UserNameDto>>) ((Func<HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod(
            "GetDriverAndTruck",
            new Type[] { typeof(int) }
            ,
            null
            ) ) (Client, arguments);
    }
    /// <summary>
    /// Shares its single-int parameter shape with GetWorkingDriversEmail. Only the name string
    /// separates their lookups, and this one returns DriverNameOnlyModel items.
    /// </summary>
    public Task<ApiResponse<System.Collections.Generic.List<Dispatch.Models.User.DriverNameOnlyModel>>> GetDrivers(int locationId)
    {
        var arguments = new object[] { locationId };
        return (Task<ApiResponse<System.Collections.Generic.List<Dispatch.Models.User.DriverNameOnlyModel>>>) ((Func<HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod(
            "GetDrivers",
            new Type[] { typeof(int) }
            ,
            null
            ) ) (Client, arguments);
    }
    /// <summary>
    /// The whole locations list is one array element, not spread into several. An empty list is
    /// still exactly one element, and the builder decides how it enters the request.
    /// </summary>
    public Task<ApiResponse<System.Collections.Generic.List<Common.DTOs.EmployeeDto>>> GetEmployees(System.Collections.Generic.List<int> locations)
    {
        var arguments = new object[] { locations };
        return (Task<ApiResponse<System.Collections.Generic.List<Common.DTOs.EmployeeDto>>>) ((Func<HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod(
            "GetEmployees",
            new Type[] { typeof(System.Collections.Generic.List<int>) }
            ,
            null
            ) ) (Client, arguments);
    }
    /// <summary>
    /// Same parameter shape as GetEmployees, with a different name and a list of UserNameDto as the
    /// result.
    /// </summary>
    public Task<ApiResponse<System.Collections.Generic.List<Common.DTOs.User.UserNameDto>>> GetTrucks(System.Collections.Generic.List<int> locations)
    {
        var arguments = new object[] { locations };
        return (Task<ApiResponse<System.Collections.Generic.List<Common.DTOs.User.UserNameDto>>>) ((Func<HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod(
            "GetTrucks",
            new Type[] { typeof(System.Collections.Generic.List<int>) }
            ,
            null
            ) ) (Client, arguments);
    }
    /// <summary>
    /// One boxed locationId in, a list of UserEmailModel out.
    /// </summary>
    public Task<ApiResponse<System.Collections.Generic.List<Dispatch.Models.User.UserEmailModel>>> GetWorkingDriversEmail(int locationId)
    {
        var arguments = new object[] { locationId };
        return (Task<ApiResponse<System.Collections.Generic.List<Dispatch.Models.User.UserEmailModel>>>) ((Func<HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod(
            "GetWorkingDriversEmail",
            new Type[] { typeof(int) }
            ,
            null
            ) ) (Client, arguments);
    }
    /// <summary>
    /// Sends the UserLoginDto and returns a TokenResponse inside the ApiResponse. Failures inside
    /// the delegate's task show up when the caller awaits it, while a failed lookup or cast throws
    /// immediately from this method.
    /// </summary>
    public Task<ApiResponse<Common.DTOs.User.TokenResponse>> Login(Common.DTOs.User.UserLoginDto userLogin)
    {
        var arguments = new object[] { userLogin };
        return (Task<ApiResponse<Common.DTOs.User.TokenResponse>>) ((Func<HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod(
            "Login",
            new Type[] { typeof(Common.DTOs.User.UserLoginDto) }
            ,
            null
            ) ) (Client, arguments);
    }
    /// <summary>
    /// Takes the same UserCreateUpdateModel as Create and Update, but its response carries a string
    /// rather than a bool.
    /// </summary>
    public Task<ApiResponse<string>> ResetPassword(Dispatch.Models.UserCreateUpdateModel user)
    {
        var arguments = new object[] { user };
        return (Task<ApiResponse<string>>) ((Func<HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod(
            "ResetPassword",
            new Type[] { typeof(Dispatch.Models.UserCreateUpdateModel) }
            ,
            null
            ) ) (Client, arguments);
    }
    /// <summary>
    /// The longest argument list here. Four elements, at indexes 0 to 3, in the order locations,
    /// searchTerm, userType, includeInactive, matched one-to-one with the four typeof entries.
    /// </summary>
    public Task<ApiResponse<System.Collections.Generic.List<Common.DTOs.User.UserNameDto>>> Search(System.Collections.Generic.List<int> locations, string searchTerm, Dispatch.Models.UserType userType, bool includeInactive)
    {
        var arguments = new object[] { locations, searchTerm, userType, includeInactive };
        return (Task<ApiResponse<System.Collections.Generic.List<Common.DTOs.User.UserNameDto>>>) ((Func<HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod(
            "Search",
            new Type[] { typeof(System.Collections.Generic.List<int>), typeof(string), typeof(Dispatch.Models.UserType), typeof(bool) }
            ,
            null
            ) ) (Client, arguments);
    }
    /// <summary>
    /// A narrower search taking one int locationId and a searchTerm. A null searchTerm goes into
    /// the array unchanged.
    /// </summary>
    public Task<ApiResponse<System.Collections.Generic.List<Common.DTOs.User.UserNameDto>>> SearchUsers(int locationId, string searchTerm)
    {
        var arguments = new object[] { locationId, searchTerm };
        return (Task<ApiResponse<System.Collections.Generic.List<Common.DTOs.User.UserNameDto>>>) ((Func<HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod(
            "SearchUsers",
            new Type[] { typeof(int), typeof(string) }
            ,
            null
            ) ) (Client, arguments);
    }
    /// <summary>
    /// id and color are passed as given. The string is neither checked nor altered before it
    /// reaches the builder's delegate.
    /// </summary>
    public Task<ApiResponse<bool>> SetTheme(int id, string color)
    {
        var arguments = new object[] { id, color };
        return (Task<ApiResponse<bool>>) ((Func<HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod(
            "SetTheme",
            new Type[] { typeof(int), typeof(string) }
            ,
            null
            ) ) (Client, arguments);
    }
    /// <summary>
    /// Shares its argument type with Create and ResetPassword, so the method-name string is the
    /// only thing distinguishing its lookup.
    /// </summary>
    public Task<ApiResponse<bool>> Update(Dispatch.Models.UserCreateUpdateModel user)
    {
        var arguments = new object[] { user };
        return (Task<ApiResponse<bool>>) ((Func<HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod(
            "Update",
            new Type[] { typeof(Dispatch.Models.UserCreateUpdateModel) }
            ,
            null
            ) ) (Client, arguments);
    }
    /// <summary>
    /// Explicit IUserData.AssignTruck, run when the object is called through the interface. Its
    /// arrays must stay identical to those of the public AssignTruck so both paths send the same
    /// request.
    /// </summary>
    System.Threading.Tasks.Task<ApiResponse<bool>> global::Dispatch.DataAccess.IUserData.AssignTruck(int id, int truckId)
    {
        var arguments = new object[] { id, truckId };
        return (Task<ApiResponse<bool>>) ((Func<HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod(
            "AssignTruck",
            new Type[] { typeof(int), typeof(int) }
            ,
            null
            ) ) (Client, arguments);
    }
    /// <summary>
    /// Interface path for ChangePassword, with the same single model argument as the public
    /// version.
    /// </summary>
    System.Threading.Tasks.Task<ApiResponse<bool>> global::Dispatch.DataAccess.IUserData.ChangePassword(Dispatch.Models.User.ChangePasswordModel password)
    {
        var arguments = new object[] { password };
        return (Task<ApiResponse<bool>>) ((Func<HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod(
            "ChangePassword",
            new Type[] { typeof(Dispatch.Models.User.ChangePasswordModel) }
            ,
            null
            ) ) (Client, arguments);
    }
    /// <summary>
    /// Interface path for Create. The builder receives the same name and type list as from the
    /// public method.
    /// </summary>
    System.Threading.Tasks.Task<ApiResponse<bool>> global::Dispatch.DataAccess.IUserData.Create(Dispatch.Models.UserCreateUpdateModel user)
    {
        var arguments = new object[] { user };
        return (Task<ApiResponse<bool>>) ((Func<HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod(
            "Create",
            new Type[] { typeof(Dispatch.Models.UserCreateUpdateModel) }
            ,
            null
            ) ) (Client, arguments);
    }
    /// <summary>
    /// Interface counterpart of the first Get overload. The same three-entry type array resolves
    /// the same interface method.
    /// </summary>
    System.Threading.Tasks.Task<ApiResponse<System.Collections.Generic.List<Common.DTOs.User.UserNameDto>>> global::Dispatch.DataAccess.IUserData.Get(System.Collections.Generic.List<int> locations, Dispatch.Models.UserType userType, bool includeInactive)
    {
        var arguments = new object[] { locations, userType, includeInactive };
        return (Task<ApiResponse<System.Collections.Generic.List<Common.DTOs.User.UserNameDto>>>) ((Func<HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod(
            "Get",
            new Type[] { typeof(System.Collections.Generic.List<int>), typeof(Dispatch.Models.UserType), typeof(bool) }
            ,
            null
            ) ) (Client, arguments);
    }
    /// <summary>
    /// Interface counterpart of the two-parameter Get, distinguished by its List&lt;int&gt; and
    /// bool types.
    /// </summary>
    System.Threading.Tasks.Task<ApiResponse<System.Collections.Generic.List<Dispatch.Models.UserManagementModel>>> global::Dispatch.DataAccess.IUserData.Get(System.Collections.Generic.List<int> locations, bool includeInactive)
    {
        var arguments = new object[] { locations, includeInactive };
        return (Task<ApiResponse<System.Collections.Generic.List<Dispatch.Models.UserManagementModel>>>) ((Func<HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod(
            "Get",
            new Type[] { typeof(System.Collections.Generic.List<int>), typeof(bool) }
            ,
            null
            ) ) (Client, arguments);
    }
    /// <summary>
    /// Interface counterpart of Get(int). It returns a single model, not a list.
    /// </summary>
    System.Threading.Tasks.Task<ApiResponse<Dispatch.Models.UserCreateUpdateModel>> global::Dispatch.DataAccess.IUserData.Get(int id)
    {
        var arguments = new object[] { id };
        return (Task<ApiResponse<Dispatch.Models.UserCreateUpdateModel>>) ((Func<HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod(
            "Get",
            new Type[] { typeof(int) }
            ,
            null
            ) ) (Client, arguments);
    }
    /// <summary>
    /// Interface path for GetDriverAndTruck, one boxed int in.
    /// </summary>
    System.Threading.Tasks.Task<ApiResponse<Common.DTOs.User.UserNameDto>> global::Dispatch.DataAccess.IUserData.GetDriverAndTruck(int id)
    {
        var arguments = new object[] { id };
        return (Task<ApiResponse<Common.DTOs.User.UserNameDto>>) ((Func<HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod(
            "GetDriverAndTruck",
            new Type[] { typeof(int) }
            ,
            null
            ) ) (Client, arguments);
    }
    /// <summary>
    /// Interface path for GetDrivers. It must keep the typeof(int) entry in step with the
    /// signature.
    /// </summary>
    System.Threading.Tasks.Task<ApiResponse<System.Collections.Generic.List<Dispatch.Models.User.DriverNameOnlyModel>>> global::Dispatch.DataAccess.IUserData.GetDrivers(int locationId)
    {
        var arguments = new object[] { locationId };
        return (Task<ApiResponse<System.Collections.Generic.List<Dispatch.Models.User.DriverNameOnlyModel>>>) ((Func<HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod(
            "GetDrivers",
            new Type[] { typeof(int) }
            ,
            null
            ) ) (Client, arguments);
    }
    /// <summary>
    /// Interface path for GetEmployees. The list again travels as a single element.
    /// </summary>
    System.Threading.Tasks.Task<ApiResponse<System.Collections.Generic.List<Common.DTOs.EmployeeDto>>> global::Dispatch.DataAccess.IUserData.GetEmployees(System.Collections.Generic.List<int> locations)
    {
        var arguments = new object[] { locations };
        return (Task<ApiResponse<System.Collections.Generic.List<Common.DTOs.EmployeeDto>>>) ((Func<HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod(
            "GetEmployees",
            new Type[] { typeof(System.Collections.Generic.List<int>) }
            ,
            null
            ) ) (Client, arguments);
    }
    /// <summary>
    /// Interface path for GetTrucks, with the same shape as GetEmployees.
    /// </summary>
    System.Threading.Tasks.Task<ApiResponse<System.Collections.Generic.List<Common.DTOs.User.UserNameDto>>> global::Dispatch.DataAccess.IUserData.GetTrucks(System.Collections.Generic.List<int> locations)
    {
        var arguments = new object[] { locations };
        return (Task<ApiResponse<System.Collections.Generic.List<Common.DTOs.User.UserNameDto>>>) ((Func<HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod(
            "GetTrucks",
            new Type[] { typeof(System.Collections.Generic.List<int>) }
            ,
            null
            ) ) (Client, arguments);
    }
    /// <summary>
    /// Interface path for GetWorkingDriversEmail.
    /// </summary>
    System.Threading.Tasks.Task<ApiResponse<System.Collections.Generic.List<Dispatch.Models.User.UserEmailModel>>> global::Dispatch.DataAccess.IUserData.GetWorkingDriversEmail(int locationId)
    {
        var arguments = new object[] { locationId };
        return (Task<ApiResponse<System.Collections.Generic.List<Dispatch.Models.User.UserEmailModel>>>) ((Func<HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod(
            "GetWorkingDriversEmail",
            new Type[] { typeof(int) }
            ,
            null
            ) ) (Client, arguments);
    }
    /// <summary>
    /// Interface path for Login, returning the token response wrapped in an ApiResponse.
    /// </summary>
    System.Threading.Tasks.Task<ApiResponse<Common.DTOs.User.TokenResponse>> global::Dispatch.DataAccess.IUserData.Login(Common.DTOs.User.UserLoginDto userLogin)
    {
        var arguments = new object[] { userLogin };
        return (Task<ApiResponse<Common.DTOs.User.TokenResponse>>) ((Func<HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod(
            "Login",
            new Type[] { typeof(Common.DTOs.User.UserLoginDto) }
            ,
            null
            ) ) (Client, arguments);
    }
    /// <summary>
    /// Interface path for ResetPassword, whose response carries a string.
    /// </summary>
    System.Threading.Tasks.Task<ApiResponse<string>> global::Dispatch.DataAccess.IUserData.ResetPassword(Dispatch.Models.UserCreateUpdateModel user)
    {
        var arguments = new object[] { user };
        return (Task<ApiResponse<string>>) ((Func<HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod(
            "ResetPassword",
            new Type[] { typeof(Dispatch.Models.UserCreateUpdateModel) }
            ,
            null
            ) ) (Client, arguments);
    }
    /// <summary>
    /// Interface path for the four-argument Search. The array order must match the public version.
    /// </summary>
    System.Threading.Tasks.Task<ApiResponse<System.Collections.Generic.List<Common.DTOs.User.UserNameDto>>> global::Dispatch.DataAccess.IUserData.Search(System.Collections.Generic.List<int> locations, string searchTerm, Dispatch.Models.UserType userType, bool includeInactive)
    {
        var arguments = new object[] { locations, searchTerm, userType, includeInactive };
        return (Task<ApiResponse<System.Collections.Generic.List<Common.DTOs.User.UserNameDto>>>) ((Func<HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod(
            "Search",
            new Type[] { typeof(System.Collections.Generic.List<int>), typeof(string), typeof(Dispatch.Models.UserType), typeof(bool) }
            ,
            null
            ) ) (Client, arguments);
    }
    /// <summary>
    /// Interface path for SearchUsers (locationId, then searchTerm).
    /// </summary>
    System.Threading.Tasks.Task<ApiResponse<System.Collections.Generic.List<Common.DTOs.User.UserNameDto>>> global::Dispatch.DataAccess.IUserData.SearchUsers(int locationId, string searchTerm)
    {
        var arguments = new object[] { locationId, searchTerm };
        return (Task<ApiResponse<System.Collections.Generic.List<Common.DTOs.User.UserNameDto>>>) ((Func<HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod(
            "SearchUsers",
            new Type[] { typeof(int), typeof(string) }
            ,
            null
            ) ) (Client, arguments);
    }
    /// <summary>
    /// Interface path for SetTheme (id, then color).
    /// </summary>
    System.Threading.Tasks.Task<ApiResponse<bool>> global::Dispatch.DataAccess.IUserData.SetTheme(int id, string color)
    {
        var arguments = new object[] { id, color };
        return (Task<ApiResponse<bool>>) ((Func<HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod(
            "SetTheme",
            new Type[] { typeof(int), typeof(string) }
            ,
            null
            ) ) (Client, arguments);
    }
    /// <summary>
    /// Interface path for Update, resolved by name because its argument type matches Create's.
    /// </summary>
    System.Threading.Tasks.Task<ApiResponse<bool>> global::Dispatch.DataAccess.IUserData.Update(Dispatch.Models.UserCreateUpdateModel user)
    {
        var arguments = new object[] { user };
        return (Task<ApiResponse<bool>>) ((Func<HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod(
            "Update",
            new Type[] { typeof(Dispatch.Models.UserCreateUpdateModel) }
            ,
            null
            ) ) (Client, arguments);
    }
}
/// <summary>
/// Implements IUserLocationData with the same arrangement as the user class: one HttpClient, one
/// request builder, and each operation present both as a public method and as an explicit interface
/// implementation.
/// </summary>
[ExcludeFromCodeCoverage]
[DebuggerNonUserCode]
[Preserve]
[Obfuscation(Exclude = true)]
[EditorBrowsable(EditorBrowsableState.Never)]
class DispatchDataAccessIUserLocationData : Dispatch.DataAccess.IUserLocationData
{
    /// <summary>
    /// Set once by the constructor and used by every call on this instance.
    /// </summary>
    readonly IRequestBuilder requestBuilder;

    /// <summary>
    /// Stores the client and builder as given, with no null check.
    /// </summary>
    public DispatchDataAccessIUserLocationData(HttpClient client, IRequestBuilder requestBuilder)
    {
        Client = client;
        this.requestBuilder = requestBuilder;
    }

    /// <summary>
    /// Get-only, assigned only in the constructor. It is passed to each request delegate.
    /// </summary>
    public HttpClient Client { get; }
    /// <summary>
    /// Boxes userId as the only argument and returns a list of UserLocationDto in the response.
    /// </summary>
    public Task<ApiResponse<System.Collections.Generic.List<Common.DTOs.User.UserLocationDto>>> GetByUser(int userId)
    {
        var arguments = new object[] { userId };
        return (Task<ApiResponse<System.Collections.Generic.List<Common.DTOs.User.UserLocationDto>>>) ((Func<HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod(
            "GetByUser",
            new Type[] { typeof(int) }
            ,
            null
            ) ) (Client, arguments);
    }
    /// <summary>
    /// Sends one SetUserLocationsModel, placed in the array as given. The response wraps a bool.
    /// </summary>
    public Task<ApiResponse<bool>> SetUserLocations(Dispatch.Models.User_Location.SetUserLocationsModel userLocations)
    {
        var arguments = new object[] { userLocations };
        return (Task<ApiResponse<bool>>) ((Func<HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod(
            "SetUserLocations",
            new Type[] { typeof(Dispatch.Models.User_Location.SetUserLocationsModel) }
            ,
            null
            ) ) (Client, arguments);
    }
    /// <summary>
    /// Interface path for GetByUser. Its arrays mirror the public method's.
    /// </summary>
    System.Threading.Tasks.Task<ApiResponse<System.Collections.Generic.List<Common.DTOs.User.UserLocationDto>>> global::Dispatch.DataAccess.IUserLocationData.GetByUser(int userId)
    {
        var arguments = new object[] { userId };
        return (Task<ApiResponse<System.Collections.Generic.List<Common.DTOs.User.UserLocationDto>>>) ((Func<HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod(
            "GetByUser",
            new Type[] { typeof(int) }
            ,
            null
            ) ) (Client, arguments);
    }
    /// <summary>
    /// Interface path for SetUserLocations, with the same name and type list as the public method.
    /// </summary>
    System.Threading.Tasks.Task<ApiResponse<bool>> global::Dispatch.DataAccess.IUserLocationData.SetUserLocations(Dispatch.Models.User_Location.SetUserLocationsModel userLocations)
    {
        var arguments = new object[] { userLocations };
        return (Task<ApiResponse<bool>>) ((Func<HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod(
            "SetUserLocations",
            new Type[] { typeof(Dispatch.Models.User_Location.SetUserLocationsModel) }
            ,
            null
            ) ) (Client, arguments);
    }
}
[ExcludeFromCodeCoverage]
[DebuggerNonUserCode]
[Preserve]
[Obfuscation(Exclude = true)]
[EditorBrowsable(EditorBrowsableState.Never)]
partial class DispatchDataAccessIVehicleBuyerData : Dispatch.DataAccess.IVehicleBuyerData
{
    /// <summary>
    /// Request builder for vehicle-buyer calls, readonly and fixed at construction.
    /// </summary>
    readonly IRequestBuilder requestBuilder;

    /// <summary>
    /// Same constructor shape as the other classes: both dependencies are stored without checks.
    /// </summary>
    public DispatchDataAccessIVehicleBuyerData(HttpClient client, IRequestBuilder requestBuilder)
    {
        Client = client;
        this.requestBuilder = requestBuilder;
    }

    /// <summary>
    /// Shared HttpClient for every vehicle-buyer request from this instance.
    /// </summary>
    public HttpClient Client { get; }
    /// <summary>
    /// Vehicle-buyer Create returns an ApiResponse of int rather than bool, so its cast names
    /// Task&lt;ApiResponse&lt;int&gt;&gt;. Naming any other result type would throw
    /// InvalidCastException at call time.
    /// </summary>
    public Task<ApiResponse<int>> Create(Dispatch.Models.VehicleBuyerCreateUpdateModel vehicleBuyer)
    {
        var arguments = new object[] { vehicleBuyer };
        return (Task<ApiResponse<int>>) ((Func<HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod(
            "Create",
            new Type[] { typeof(Dispatch.Models.VehicleBuyerCreateUpdateModel) }
            ,
            null
            ) ) (Client, arguments);
    }
    /// <summary>
    /// Get(int) here returns a VehicleBuyerCreateUpdateModel. The builder resolves it by the name
    /// "Get" with a single typeof(int).
    /// </summary>
    public Task<ApiResponse<Dispatch.Models.VehicleBuyerCreateUpdateModel>> Get(int id)
    {
        var arguments = new object[] { id };
        return (Task<ApiResponse<Dispatch.Models.VehicleBuyerCreateUpdateModel>>) ((Func<HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod(
            "Get",
            new Type[] { typeof(int) }
            ,
            null
            ) ) (Client, arguments);
    }
    /// <summary>
    /// Parameterless. The empty type array selects GetAll, and an empty argument array is still
    /// passed to the delegate.
    /// </summary>
    public Task<ApiResponse<System.Collections.Generic.List<Dispatch.Models.VehicleBuyerModel>>> GetAll()
    {
        var arguments = new object[] {  };
        return (Task<ApiResponse<System.Collections.Generic.List<Dispatch.Models.VehicleBuyerModel>>>) ((Func<HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod(
            "GetAll",
            
            new Type[] {  }
            ,
            null
            ) ) (Client, arguments);
    }
    /// <summary>
    /// One string argument, searchTerm, passed as given. The result is a list of
    /// VehicleBuyerNameModel.
    /// </summary>
    public Task<ApiResponse<System.Collections.Generic.List<Dispatch.Models.VehicleBuyerNameModel>>> GetNames(string searchTerm)
    {
        var arguments = new object[] { searchTerm };
        return (Task<ApiResponse<System.Collections.Generic.List<Dispatch.Models.VehicleBuyerNameModel>>>) ((Func<HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod(
            "GetNames",
            new Type[] { typeof(string) }
            ,
            null
            ) ) (Client, arguments);
    }
    /// <summary>
    /// Update shares Create's argument type, so only the name string tells the two lookups apart.
    /// This one returns a bool.
    /// </summary>
    public Task<ApiResponse<bool>> Update(Dispatch.Models.VehicleBuyerCreateUpdateModel vehicleBuyer)
    {
        var arguments = new object[] { vehicleBuyer };
        return (Task<ApiResponse<bool>>) ((Func<HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod(
            "Update",
            new Type[] { typeof(Dispatch.Models.VehicleBuyerCreateUpdateModel) }
            ,
            null
            ) ) (Client, arguments);
    }
    /// <summary>
    /// Interface path for Create. Its int result type and arrays must stay in step with the public
    /// Create.
    /// </summary>
    System.Threading.Tasks.Task<ApiResponse<int>> global::Dispatch.DataAccess.IVehicleBuyerData.Create(Dispatch.Models.VehicleBuyerCreateUpdateModel vehicleBuyer)
    {
        var arguments = new object[] { vehicleBuyer };
        return (Task<ApiResponse<int>>) ((Func<HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod(
            "Create",
            new Type[] { typeof(Dispatch.Models.VehicleBuyerCreateUpdateModel) }
            ,
            null
            ) ) (Client, arguments);
    }
    /// <summary>
    /// Interface path for Get(int), with the same single-int type array.
    /// </summary>
    System.Threading.Tasks.Task<ApiResponse<Dispatch.Models.VehicleBuyerCreateUpdateModel>> global::Dispatch.DataAccess.IVehicleBuyerData.Get(int id)
    {
        var arguments = new object[] { id };
        return (Task<ApiResponse<Dispatch.Models.VehicleBuyerCreateUpdateModel>>) ((Func<HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod(
            "Get",
            new Type[] { typeof(int) }
            ,
            null
            ) ) (Client, arguments);
    }
    /// <summary>
    /// Interface path for GetAll, again with empty argument and type arrays.
    /// </summary>
    System.Threading.Tasks.Task<ApiResponse<System.Collections.Generic.List<Dispatch.Models.VehicleBuyerModel>>> global::Dispatch.DataAccess.IVehicleBuyerData.GetAll()
    {
        var arguments = new object[] {  };
        return (Task<ApiResponse<System.Collections.Generic.List<Dispatch.Models.VehicleBuyerModel>>>) ((Func<HttpClient, object[], object>)requestBuilder.BuildRestResultFuncForMethod(
            "GetAll",
            
            new Type[] {  }
            ,
            null
            ) ) (Client, arguments);
    }
}
    }
}
#pragma warning restore
