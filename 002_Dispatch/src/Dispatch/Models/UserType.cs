/*
 * User roles numbered 0 to 3; a default UserType is Driver.
 */
namespace Dispatch.Models
{
    public enum UserType
    {
        Driver,
        Dispatcher,
        Manager,
        Admin
    }
}
