/*
 * Plain data holder pairing a tow yard id with its name.
 */
namespace Common.DTOs.TowYard
{
    public class TowYardNameDto
    {
        public int YardId { get; set; }
        public string YardName { get; set; }
    }
}
