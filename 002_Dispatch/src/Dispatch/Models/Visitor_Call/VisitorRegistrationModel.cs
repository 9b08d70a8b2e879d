/*
 * Registration request holding a vehicle id, phone number, registration time, day count and the
 * entering user's id.
 */
namespace Dispatch.Models.Visitor_Call
{
    public class VisitorRegistrationModel
    {
        public int EnteredBy { get; set; }
        public int NumberOfDays { get; set; }
        public string PhoneNumber { get; set; }
        public DateTime RegistrationDateTime { get; set; }
        public int VehicleId { get; set; }
    }
}
