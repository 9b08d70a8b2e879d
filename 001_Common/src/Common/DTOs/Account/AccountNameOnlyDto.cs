/*
 * The smallest account reference: the two ids plus the property name and city, enough to label an
 * account.
 */
namespace Common.DTOs.Account
{
    public class AccountNameOnlyDto
    {
        public int AccountId { get; set; }

        public int LocationId { get; set; }

        public string PropertyCity { get; set; }

        public string PropertyName { get; set; }

    }
}
