/*
 * One checklist entry with its completion state and completing user, plus an unmapped IsStale flag
 * worked out from the time since the entry was made.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace Dispatch.Models.Reminder;

public class ChecklistModel
{
  public string? Account { get; set; }
  public int ChecklistId { get; set; }
  public bool Completed { get; set; }
  public int? CompletedBy { get; set; }
  public virtual UserModel? CompletedByNavigation { get; set; }
  public DateTime? CompletedDateTime { get; set; }
  public string? Description { get; set; }
  public DateTime? EnteredDateTime { get; set; }
  public string? Invoice { get; set; }
  [NotMapped]
  public bool IsStale
  {
    get
    {
      if (EnteredDateTime is null) return false;
      // This is measured against local DateTime.Now on every read, so the result can change as
      // time passes without any property being set.
      TimeSpan timeSinceEntered = DateTime.Now - (DateTime)EnteredDateTime;
      // Target types 2 to 4 get a 180-minute window and all others get 15. For example, an entry
      // made 20 minutes ago is stale for type 1 but not for type 3.
      if (TargetType is >= 2 and <= 4) 
        return timeSinceEntered >= TimeSpan.FromMinutes(180);
      return timeSinceEntered >= TimeSpan.FromMinutes(15);
    }
  }
  public int LocationId { get; set; }
  public int? RecurringTaskId { get; set; }
  public DateTime? ScheduledTime { get; set; }
  public int? Shift { get; set; }
  public int? TargetId { get; set; }
  public int TargetType { get; set; }
}
