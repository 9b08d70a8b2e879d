/*
 * A street address tied to a property, with only the property's name attached.
 */
using Common.DTOs.Account;

namespace Common.DTOs.Visitor;

public class AddressCallDto
{
    public int Id { get; set; }
    public virtual AccountNameOnlyDto? Property { get; set; }
    public int PropertyId { get; set; }
    public string? StreetAddress { get; set; }
}
