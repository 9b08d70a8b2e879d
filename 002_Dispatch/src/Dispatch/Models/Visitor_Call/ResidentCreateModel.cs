/*
 * Pairs a new resident with a phone number for creation.
 */
namespace Dispatch.Models.Visitor_Call
{
    public class ResidentCreateModel
    {
        public string PhoneNumber { get; set; }

        public ResidentModel Resident { get; set; }
    }
}
