/*
 * Describes one enum member for display: its name, its integer value and a friendly name.
 */
namespace Common.Classes;

public class EnumItem
{
    public string FriendlyName { get; set; }
    public string Name { get; set; }
    public int Value { get; set; }
}
