/*
 * Flat list row for an account clear, with account, dispatcher and driver names as plain strings.
 */
namespace Dispatch.Models.AccountClear;

public class AccountClearListModel
{
  public string? AccountName { get; set; }
  public string DispatcherName { get; set; } = null!;
  public string DriverName { get; set; } = null!;
  public int Id { get; set; }
  public int LocationId { get; set; }
  public DateTime ReportedDateTime { get; set; }
}
