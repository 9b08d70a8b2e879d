/*
 * Plain data holder for a vehicle's plate, make and model strings.
 */
namespace Common.DTOs.ExtendedStay
{
    public class PlateMakeModelDto
    {
        public string Make { get; set; }
        public string Model { get; set; }
        public string Plate { get; set; }
    }
}
