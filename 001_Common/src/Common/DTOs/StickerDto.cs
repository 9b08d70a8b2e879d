/*
 * Records a numbered sticker for a property, with entry and update times, who entered it, a void
 * flag and whether it was posted to Slack.
 */
namespace Common.DTOs;

public class StickerDto
{
    public DateTime DateEntered { get; set; }
    public DateTime? DateUpdated { get; set; }
    public string? EnteredBy { get; set; }
    public int Id { get; set; }
    public bool? IsVoid { get; set; }
    public bool PostedToSlack { get; set; }
    public int PropertyId { get; set; }
    public string? StickerNumber { get; set; }
}
