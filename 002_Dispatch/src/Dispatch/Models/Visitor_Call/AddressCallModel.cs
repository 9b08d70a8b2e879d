/*
 * Links a street address to its property by id and to a name-only account model.
 */
namespace Dispatch.Models.Visitor_Call
{
    public class AddressCallModel
    {
        public int Id { get; set; }

        public virtual AccountNameOnlyModel Property { get; set; }

        public int PropertyId { get; set; }

        public string StreetAddress { get; set; }
    }
}
