/*
 * A resident entry at a location, with name, unit, authorizer, extra days and address.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace Common.DTOs.Visitor;

public class ResidentListDto
{
    public AddressDto? Address { get; set; }
    public int AddressId { get; set; }
    public string? AuthorizedBy { get; set; }
    public int ExtraDays { get; set; }
    public int Id { get; set; }
    /// <summary>
    /// NotMapped, so selection state lives only in memory and is never stored.
    /// </summary>
    [NotMapped] public bool IsSelected { get; set; }
    public int LocationId { get; set; }
    public string? Name { get; set; }
    public string? Unit { get; set; }
}
