/*
 * Plain data holder linking one email address string to an account id.
 */
namespace Common.DTOs.EmailAddress
{
    public class EmailAddressDto
    {
        public int AccountId { get; set; }
        public string Address { get; set; }
        public int EmailAddressId { get; set; }
    }
}
