/*
 * Short property management record: the company, first address line, city and contact name, with
 * its location given both as an id and as a nested name object.
 */
using Common.DTOs.Location;

namespace Common.DTOs.PropertyManagment
{
    public class PropertyManagementNameDto
    {
        public LocationNameDto Location { get; set; }
        public int LocationId { get; set; }
        public int ManagementId { get; set; }
        public string PropertyAddress1 { get; set; }
        public string PropertyCity { get; set; }
        public string PropertyCompany { get; set; }
        public string PropertyContactFirstName { get; set; }
        public string PropertyContactLastName { get; set; }
    }
}
