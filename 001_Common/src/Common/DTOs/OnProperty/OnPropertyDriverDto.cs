/*
 * Join record pairing one driver, by id and name, with one on-property record.
 */
namespace Common.DTOs.OnProperty
{
    public class OnPropertyDriverDto
    {
        public int DriverId { get; set; }
        public string DriverName { get; set; }
        public int OnPropertyDriverId { get; set; }
        public int OnPropertyId { get; set; }
    }
}
