/*
 * Checks an AccountUpdateDto: AuthorizedName and UpdateNote must both be non-empty, and each fails
 * with its own message.
 */
using Common.DTOs.AccountUpdate;
using FluentValidation;

namespace Dispatch.Validation;

public class AccountUpdateValidator : AbstractValidator<AccountUpdateDto>
{
    public AccountUpdateValidator()
    {
        RuleFor(a => a.AuthorizedName)
            .NotEmpty().WithMessage("Authorized name must be entered.");

        RuleFor(a => a.UpdateNote)
            .NotEmpty().WithMessage("Update note must be entered.");
    }
}
