/*
 * Short vehicle record: an id with a make, a model and a plate.
 */
namespace Common.DTOs.TowOnSight
{
    public class TowOnSightMobileDto
    {
        public int Id { get; set; }
        public string Make { get; set; }
        public string Model { get; set; }
        public string Plate { get; set; }
    }
}
