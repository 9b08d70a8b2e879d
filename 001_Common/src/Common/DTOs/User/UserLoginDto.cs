/*
 * Login request carrying a user name, a password and a location id.
 */
namespace Common.DTOs.User;

public class UserLoginDto
{
    public int Location { get; set; }
    public string? Password { get; set; }
    public string? UserName { get; set; }
}
