/*
 * Describes an on-property entry with location, property name, status, drivers and an optional
 * scheduled time, plus a computed ScheduledDate label.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace Dispatch.Models.On_Property;

public class OnPropertyModel
{
  public string? Description { get; set; }
  public LocationNameModel Location { get; set; }
  public int LocationId { get; set; }
  public List<OnPropertyDriverModel> OnPropertyDrivers { get; set; } = null!;
  public int OnPropId { get; set; }
  public string PropertyName { get; set; } = null!;
  /// <summary>
  /// NotMapped keeps this getter-only label out of data mapping.
  /// </summary>
  [NotMapped]
  public string ScheduledDate
  {
    get
    {
      if (ScheduledDateTime is null) return "ASAP";
      // Whole-day gap between the scheduled date and today, with time of day dropped. For example,
      // 23:30 tomorrow gives 1 and "Tomorrow", while a past date gives a negative number and falls
      // through to the weekday format.
      int scheduleDiff = (int)(((DateTime)ScheduledDateTime).Date - DateTime.Today).TotalDays;
      return scheduleDiff switch
      {
        0 => "Today",
        1 => "Tomorrow",
        _ => ((DateTime)ScheduledDateTime).ToString("dddd, MM/dd")
      };
    }
  }
  public DateTime? ScheduledDateTime { get; set; }
  public int Status { get; set; }
}
