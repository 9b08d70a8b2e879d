/*
 * A street address tied to a property, with the property's mobile detail data attached.
 */
using Common.DTOs.Account;

namespace Common.DTOs.Visitor;

public class AddressDto
{
    public int Id { get; set; }
    public virtual AccountDetailMobileDto? Property { get; set; }
    public int PropertyId { get; set; }
    public string? StreetAddress { get; set; }
}
