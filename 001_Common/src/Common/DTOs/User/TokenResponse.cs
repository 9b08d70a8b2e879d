/*
 * Login result pairing a token string with the signed-in user's name data.
 */
namespace Common.DTOs.User;

public class TokenResponse
{
    public string? Token { get; set; }
    public UserNameDto? User { get; set; }
}
