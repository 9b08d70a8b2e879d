/*
 * Header of a completed yard list, recording who completed it and when.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace Common.DTOs.YardList;

public class YardListDto
{
    public int CompletedBy { get; set; }
    /// <summary>
    /// The completer's name is NotMapped and held in memory only.
    /// </summary>
    [NotMapped]
    public string? CompletedByName { get; set; }
    public DateTime CompletedDateTime { get; set; }
    public int YardListId { get; set; }
}
