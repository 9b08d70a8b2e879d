/*
 * Describes a form tied to one location, with its subject, body, description and path, plus the
 * location's name data.
 */
using Common.DTOs.Location;

namespace Common.DTOs;

public class FormDto
{
    public string? Body { get; set; }
    public string? Description { get; set; }
    public int FormId { get; set; }
    public LocationNameDto Location { get; set; }
    public int LocationId { get; set; }
    public string? Path { get; set; }
    public string? Subject { get; set; }
}
