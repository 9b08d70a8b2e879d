/*
 * User summary with name, role flags, permit, truck and assigned locations, plus three display
 * formats built from the name fields.
 */
using Common.DTOs.Location;
using Common.DTOs.Tow_Truck;

namespace Common.DTOs.User;

public class UserNameDto
{
    public string? FirstName { get; set; }
    /// <summary>
    /// LastName?.FirstOrDefault() yields the first character, so "Ann" and "Lee" give "Ann L",
    /// while a null LastName leaves just "Ann ".
    /// </summary>
    public string FirstNameAndLastInitial => $"{FirstName} {LastName?.FirstOrDefault()}";
    public string FullName => $@"{FirstName} {LastName}";

    /// <summary>
    /// A missing permit number still prints the parentheses, as in "Ann Lee ()".
    /// </summary>
    public string FullNameAndIccNumber => $"{FirstName} {LastName} ({IccPermitNumber})";
    public string? IccPermitNumber { get; set; }
    public bool IsAdmin { get; set; }
    public bool IsManager { get; set; }
    public bool IsDispatcher { get; set; }
    public bool IsDriver { get; set; }
    public string? LastName { get; set; }
    public DateTime? LastView { get; set; }
    public int LocationId { get; set; }
    public DateTime? PermitExpiration { get; set; }
    public string? SlackId { get; set; }
    public string? ThemeColor { get; set; }
    public TowTruckNumberDto? Truck { get; set; }
    public int? TruckId { get; set; }
    public int UserId { get; set; }
    public List<UserLocationDto>? UserLocations { get; set; }
}
