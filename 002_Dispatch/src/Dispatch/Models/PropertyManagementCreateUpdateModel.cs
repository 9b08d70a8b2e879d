/*
 * Declares a type with no members, so its instances carry no data.
 */
namespace Dispatch.Models
{
    public class PropertyManagementCreateUpdateModel
    {
    }
}
