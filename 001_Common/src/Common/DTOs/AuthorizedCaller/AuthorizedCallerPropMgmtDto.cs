/*
 * Pairs one authorized caller with a property management id.
 */
using Common.DTOs.Account;

namespace Common.DTOs.AuthorizedCaller;

public class AuthorizedCallerPropMgmtDto
{
    public AuthorizedCallerDTO AuthorizedCaller { get; set; }
    public int PropertyManagementId { get; set; }
}
