/*
 * A resident's vehicle with plate, VIN, description, a call count for a period, and banned and
 * eligibility flags.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace Common.DTOs.Visitor;

public class VehicleDto
{
    public int CallsInPeriod { get; set; }
    public string? Color { get; set; }
    /// <summary>
    /// NotMapped, so the distance exists only in memory.
    /// </summary>
    [NotMapped] public int Distance { get; set; }
    public int Id { get; set; }
    public bool IsBanned { get; set; }
    /// <summary>
    /// Starts true, so a new vehicle counts as eligible until set otherwise.
    /// </summary>
    public bool IsEligible { get; set; } = true;
    public string? Make { get; set; }
    public string? Model { get; set; }
    public string? Plate { get; set; }
    public int ResidentId { get; set; }
    public string? Vin { get; set; }
}
