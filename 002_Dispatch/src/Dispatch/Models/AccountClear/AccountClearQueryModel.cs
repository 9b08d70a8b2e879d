/*
 * Search criteria for account clears: a start date, plus optional end date and account id.
 */
namespace Dispatch.Models.AccountClear;

public class AccountClearQueryModel
{
  public int? AccountId { get; set; }
  public DateTime? EndDate { get; set; }
  public DateTime StartDate { get; set; }
}
