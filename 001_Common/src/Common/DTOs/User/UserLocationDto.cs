/*
 * Links one user to one location, with the location's name for display.
 */
using Common.DTOs.Location;

namespace Common.DTOs.User;

public class UserLocationDto
{
    public int LocationId { get; set; }
    public string? LocationName { get; set; }
    public int UserId { get; set; }
    public int UserLocationId { get; set; }
}
