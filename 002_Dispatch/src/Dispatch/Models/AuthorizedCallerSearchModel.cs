/*
 * Holds one authorized-caller search result: the caller's contact details plus the account and
 * location it belongs to.
 */
namespace Dispatch.Models
{
    public class AuthorizedCallerSearchModel
    {
        public int AccountId { get; set; }
        public string AccountName { get; set; }
        public int AuthorizedCallerId { get; set; }
        public string Email { get; set; }
        public int LocationId { get; set; }
        public string Name { get; set; }
        public string Phone { get; set; }
    }
}
