/*
 * Describes one stored document by table id, which starts at 1, and primary key, with optional
 * description, save details and a Uuid.
 */
namespace Dispatch.Models.Document;

public class DocumentModel
{
  public string? Description { get; set; }
  public int DocumentId { get; set; }
  public int LocationId { get; set; }
  public int PrimaryKey { get; set; }
  public int? SavedBy { get; set; }
  public string? SavedByName { get; set; }
  public DateTime? SavedDateTime { get; set; }
  public string? SaveDirectory { get; set; }
  public int TableId { get; set; } = 1;
  public Guid? Uuid { get; set; }
}
