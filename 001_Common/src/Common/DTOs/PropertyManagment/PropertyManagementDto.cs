/*
 * An empty class with no members, so it carries no data.
 */
namespace Common.DTOs.PropertyManagment
{
    public class PropertyManagementDto
    {
    }
}
