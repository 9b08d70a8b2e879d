/*
 * A form's id and description, with its location given both as an id and as a nested name object.
 */
using Common.DTOs.Location;

namespace Common.DTOs.Form
{
    public class FormDescriptionDto
    {
        public string Description { get; set; }
        public int FormId { get; set; }
        public LocationNameDto Location { get; set; }
        public int LocationId { get; set; }
    }
}
