/*
 * Per-driver tally at one location, counting light, medium and heavy tows, boots and spots.
 */
namespace Common.DTOs.Tow;

public class DriverTotal
{
    public int Boots { get; set; }
    public string DriverName { get; set; } = null!;
    public int Heavy { get; set; }
    public int Light { get; set; }
    public int LocationId { get; set; }
    public int Medium { get; set; }
    public int Spots { get; set; }
    public int UserId { get; set; }
}
