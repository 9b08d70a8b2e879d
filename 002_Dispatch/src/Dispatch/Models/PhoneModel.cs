/*
 * Holds a phone number with its resident, both by object and by id, plus its call count and two
 * limit flags.
 */
namespace Dispatch.Models
{
    public class PhoneModel
    {
        public int CallsInPeriod { get; set; }
        public bool HasReachedLimit { get; set; }
        public bool HasReachedNightlyLimit { get; set; }
        public string PhoneNumber { get; set; }
        public ResidentModel Resident { get; set; }
        public int ResidentId { get; set; }
    }
}
