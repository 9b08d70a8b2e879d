/*
 * Minimal pairing of a user id with a driver display name.
 */
namespace Dispatch.Models.User
{
    public class DriverNameOnlyModel
    {
        public string DriverName { get; set; }
        public int UserId { get; set; }
    }
}
