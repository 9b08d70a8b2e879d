/*
 * Describes one deleted record by table name and record id, with location, deletion time, optional
 * description and the deleting user.
 */
using UserNameDto = Common.DTOs.User.UserNameDto;

namespace Dispatch.Models.Deleted_Record;

public class DeletedRecordModel
{
  public DateTime DeletedDateTime { get; set; }
  public int DeletedRecordId { get; set; }
  public string? Description { get; set; }
  public int LocationId { get; set; }
  public string TableName { get; set; } = null!;
  public UserNameDto User { get; set; }
  public int UserId { get; set; }
}
