/*
 * Password change request with a user name, the current and new passwords, and a location id.
 */
namespace Common.DTOs.User;

public class ChangePasswordDto
{
    public int Location { get; set; }
    public string? NewPassword { get; set; }
    public string? Password { get; set; }
    public string? UserName { get; set; }
}
