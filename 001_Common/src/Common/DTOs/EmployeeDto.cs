/*
 * Holds an employee's contact, permit, role-flag and location data, and derives a full name and
 * one role label from them.
 */
using Common.DTOs.Location;

namespace Common.DTOs;

public class EmployeeDto
{
    public string? Email { get; set; }
    public string? FirstName { get; set; }
    public string FullName => $@"{FirstName} {LastName}";
    public string? HomePhone { get; set; }
    public string? IccPermitNumber { get; set; }
    public bool IsAdmin { get; set; }
    public bool IsDispatcher { get; set; }
    public bool IsDriver { get; set; }
    public bool IsManager { get; set; }
    public string? LastName { get; set; }
    public LocationNameDto? Location { get; set; }
    public int LocationId { get; set; }
    public string? OtherPhone { get; set; }
    public DateTime? PermitExpiration { get; set; }

    /// <summary>
    /// Flags are checked in the order Admin, Manager, Dispatcher, Driver, and the first true one
    /// wins. A manager who also drives therefore reads "Manager", and with no flag set the result
    /// is an empty string rather than null.
    /// </summary>
    public string? Role => IsAdmin
        ? "Admin"
        : IsManager
            ? "Manager"
            : IsDispatcher
                ? "Dispatcher"
                : IsDriver
                    ? "Driver"
                    : string.Empty;
    public int UserId { get; set; }
    public string? Zip { get; set; }
}
