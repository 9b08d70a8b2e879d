/*
 * Filter for a dispatch log lookup, made of a date, a location id and a commercial-tows flag.
 */
namespace Common.DTOs.Tow;

public class DispatchLogQueryDto
{
    public bool Commercial { get; set; }
    public DateTime Date { get; set; }
    public int Location { get; set; }
}
