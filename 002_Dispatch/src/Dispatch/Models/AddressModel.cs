/*
 * Ties a street address to its property, held both as object and id.
 */
namespace Dispatch.Models
{
    public class AddressModel
    {
        public int Id { get; set; }
        public AccountDetailModel Property { get; set; }
        public int PropertyId { get; set; }
        public string StreetAddress { get; set; }
    }
}
