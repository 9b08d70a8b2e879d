/*
 * Refit client for user accounts. It covers login, password change and reset, creating and
 * updating users, assigning trucks and themes, and several name, driver and employee lookups.
 * Those lookups are filtered by location, user type and an inactive flag. Login yields a
 * TokenResponse inside the ApiResponse.
 */
using Common.DTOs;
using Common.DTOs.User;
using Dispatch.Models;
using Dispatch.Models.User;
using Refit;

namespace Dispatch.DataAccess
{
    public interface IUserData
    {
        /// <summary>
        /// Both ids are path segments, so assigning a truck is a PUT with no body.
        /// </summary>
        [Put("/Users/{id}/Truck/{truckId}")]
        Task<ApiResponse<bool>> AssignTruck(int id, int truckId);

        [Post("/Users/ChangePassword")]
        Task<ApiResponse<bool>> ChangePassword(ChangePasswordModel password);

        [Post("/Users")]
        Task<ApiResponse<bool>> Create(UserCreateUpdateModel user);

        /// <summary>
        /// The two list Get overloads differ by the UserType argument. With it, /Users/Names
        /// returns name DTOs, and without it, /Users returns management models.
        /// </summary>
        [Get("/Users/Names")]
        Task<ApiResponse<List<UserNameDto>>> Get([Query(CollectionFormat.Multi)] List<int> locations, UserType userType, bool includeInactive);

        [Get("/Users")]
        Task<ApiResponse<List<UserManagementModel>>> Get([Query(CollectionFormat.Multi)] List<int> locations, bool includeInactive);

        [Get("/Users/{id}")]
        Task<ApiResponse<UserCreateUpdateModel>> Get(int id);

        [Get("/Users/Driver/{id}")]
        Task<ApiResponse<UserNameDto>> GetDriverAndTruck(int id);

        [Get("/Users/DriverNames/{locationId}")]
        Task<ApiResponse<List<DriverNameOnlyModel>>> GetDrivers(int locationId);

        [Get("/Users/Employees")]
        Task<ApiResponse<List<EmployeeDto>>> GetEmployees([Query(CollectionFormat.Multi)] List<int> locations);

        /// <summary>
        /// GetTrucks reads the /Users/Drivers route and returns user name DTOs, the same type
        /// GetDriverAndTruck returns.
        /// </summary>
        [Get("/Users/Drivers")]
        Task<ApiResponse<List<UserNameDto>>> GetTrucks([Query(CollectionFormat.Multi)] List<int> locations);

        [Get("/Users/WorkingDriversEmail/{locationId}")]
        Task<ApiResponse<List<UserEmailModel>>> GetWorkingDriversEmail(int locationId);

        [Post("/Users/Login")]
        Task<ApiResponse<TokenResponse>> Login([Body] UserLoginDto userLogin);

        /// <summary>
        /// ResetPassword sends a full user model and gets a string back.
        /// </summary>
        [Post("/Users/ResetPassword")]
        Task<ApiResponse<string>> ResetPassword(UserCreateUpdateModel user);

        [Get("/Users/Names/Search")]
        Task<ApiResponse<List<UserNameDto>>> Search([Query(CollectionFormat.Multi)] List<int> locations, [Query] string searchTerm, [Query] UserType userType, [Query] bool includeInactive);

        [Get("/Users/Location/{locationId}/{searchTerm}")]
        Task<ApiResponse<List<UserNameDto>>> SearchUsers(int locationId, string searchTerm);

        /// <summary>
        /// The color string is a path segment that Refit URL-escapes, so a value like #1a2b3c does
        /// not start a URL fragment.
        /// </summary>
        [Put("/Users/{id}/Theme/{color}")]
        Task<ApiResponse<bool>> SetTheme(int id, string color);

        [Put("/Users")]
        Task<ApiResponse<bool>> Update(UserCreateUpdateModel user);
    }
}
