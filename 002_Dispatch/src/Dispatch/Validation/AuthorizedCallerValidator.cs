/*
 * Requires a non-empty Name on an AuthorizedCallerDTO, which is the only field checked.
 */
using Common.DTOs.Account;
using FluentValidation;

namespace Dispatch.Validation;

public class AuthorizedCallerValidator : AbstractValidator<AuthorizedCallerDTO>
{
    public AuthorizedCallerValidator()
    {
        RuleFor(a => a.Name)
            .NotEmpty().WithMessage("Name must be entered.");
    }
}
