/*
 * Carries one note on an account, with its text, entry time and the entering user's id and name.
 */
namespace Dispatch.Models.Account;

public class AccountNoteModel
{
  public int AccountId { get; set; }
  public string DispatcherName { get; set; } = null!;
  public DateTime EnteredDateTime { get; set; }
  public int Id { get; set; }
  public string Note { get; set; } = null!;
  public int UserId { get; set; }
}
