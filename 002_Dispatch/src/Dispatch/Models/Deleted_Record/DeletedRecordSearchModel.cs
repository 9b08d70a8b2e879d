/*
 * Search criteria for deleted records: a date range, a search term and an optional list of
 * location ids.
 */
namespace Dispatch.Models.Deleted_Record;

public class DeletedRecordSearchModel
{
  public DateTime EndDate { get; set; }
  public List<int>? Locations { get; set; }
  public string SearchTerm { get; set; } = null!;
  public DateTime StartDate { get; set; }
}
