/*
 * A person allowed to call for an account, with their contact details.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace Common.DTOs.Account;

public class AuthorizedCallerDTO
{
    public int AccountId { get; set; }

    public string AlternateEmail { get; set; }

    public int AuthorizedCallerId { get; set; }

    public string Email { get; set; }

    public string Name { get; set; }

    public string Phone { get; set; }

    /// <summary>
    /// Marked NotMapped, so it travels with the record without being a stored column.
    /// </summary>
    [NotMapped]
    public int UserId { get; set; }
}
