/*
 * Short form of a location: its id, name and color, plus an immediate-day-of-storage flag.
 */
namespace Common.DTOs.Location
{
    public class LocationNameDto
    {
        public string Color { get; set; }
        public bool ImmediateDayOfStorage { get; set; }
        public int LocationId { get; set; }
        public string Name { get; set; }
    }
}
