/*
 * Holds one account clear by account, dispatcher and driver ids, with account and driver also
 * carried as the aliased Common name DTOs.
 */
using AccountNameModel = Common.DTOs.Account.AccountNameDto;
using UserNameModel = Common.DTOs.User.UserNameDto;

namespace Dispatch.Models.AccountClear;

public class AccountClearModel
{
  public AccountNameModel Account { get; set; }
  public int AccountId { get; set; }
  public int DispatcherId { get; set; }
  public UserNameModel Driver { get; set; }
  public int DriverId { get; set; }
  public int Id { get; set; }
  public int LocationId { get; set; }
  public DateTime ReportedDateTime { get; set; }
}
