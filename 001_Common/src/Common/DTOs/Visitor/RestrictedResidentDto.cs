/*
 * Marks a resident as restricted on an account, recording the dispatcher and the entry time.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace Common.DTOs.Visitor;

public class RestrictedResidentDto
{
    public int AccountId { get; set; }
    public DateTime DateEntered { get; set; }
    public int DispatcherId { get; set; }
    /// <summary>
    /// NotMapped, so Entity Framework never fills it and it stays null unless set in code.
    /// </summary>
    [NotMapped] public string? DispatcherInitials { get; set; }
    public ResidentListDto? Resident { get; set; }
    public int ResidentId { get; set; }
    public int RestrictedResidentId { get; set; }
}
