using Common.DTOs.Account;
using Common.DTOs.ExtendedStay;
using FluentValidation;

namespace Dispatch.Validation;

/// <summary>
/// Extended Stay validation
/// </summary>
public class ExtendedStayValidator : AbstractValidator<ExtendedStayDto>
{
    /// <summary>
    /// Extended Stay entry validation rules
    /// </summary>
    public ExtendedStayValidator(AccountExtendedStayDto account)
    {
    }

    /// <summary>
    /// Reads the account without a null check, so a null account throws here.
    /// </summary>
    private bool UsesPass(AccountExtendedStayDto account)
    {
        return account.EsUsePassOnly;
    }
}
