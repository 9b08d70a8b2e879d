/*
 * Validates an AccountWarningDto: a description is required, and the warning's date range is
 * checked.
 */
using Common.DTOs.Account;
using FluentValidation;

namespace Dispatch.Validation;

public class AccountWarningValidator : AbstractValidator<AccountWarningDto>
{
    public AccountWarningValidator()
    {
        RuleFor(w => w.Description).NotEmpty().WithMessage("Description must be entered.");

        // The comparison runs only when StartDateTime has a value, so with no start the end time
        // is not checked.
        RuleFor(w => w.EndDateTime)
            .GreaterThan(w => w.StartDateTime)
            .When(w => w.StartDateTime.HasValue)
            .WithMessage("End date must be after start date.");
    }
}
