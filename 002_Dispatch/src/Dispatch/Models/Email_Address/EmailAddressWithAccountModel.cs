/*
 * Pairs an optional email address and its id with an AccountNameOnlyModel account.
 */
namespace Dispatch.Models.Email_Address;

public class EmailAddressWithAccountModel
{
  public AccountNameOnlyModel Account { get; set; }
  public string? Address { get; set; }
  public int EmailAddressId { get; set; }
}
