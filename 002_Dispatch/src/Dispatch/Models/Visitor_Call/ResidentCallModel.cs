/*
 * Gives a resident's name, unit, extra days, authorizer and linked address for use alongside
 * calls.
 */
namespace Dispatch.Models.Visitor_Call
{
    public class ResidentCallModel
    {
        public AddressCallModel Address { get; set; }

        public int AddressId { get; set; }

        public string AuthorizedBy { get; set; }

        public int ExtraDays { get; set; }

        public int Id { get; set; }

        public int LocationId { get; set; }

        public string Name { get; set; }

        public string Unit { get; set; }
    }
}
