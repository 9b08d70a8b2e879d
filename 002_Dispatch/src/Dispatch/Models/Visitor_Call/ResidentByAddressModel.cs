/*
 * Identifies a resident lookup by address id and unit.
 */
namespace Dispatch.Models.Visitor_Call
{
    public class ResidentByAddressModel
    {
        public int AddressId { get; set; }

        public string Unit { get; set; }
    }
}
