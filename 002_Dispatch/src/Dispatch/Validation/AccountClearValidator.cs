/*
 * Holds the FluentValidation rules for an AccountClearModel. Account and Driver must each be
 * non-empty, and each reports its own message, so a form missing both gets two errors.
 */
using Dispatch.Models.AccountClear;
using Common.DTOs.User;
using Common.DTOs.Account;
using FluentValidation;

namespace Dispatch.Validation
{
    public class AccountClearValidator : AbstractValidator<AccountClearModel>
    {
        public AccountClearValidator()
        {
            RuleFor(a => a.Account)
                .NotEmpty().WithMessage("Account must be selected");

            RuleFor(a => a.Driver)
                .NotEmpty().WithMessage("Driver must be selected");
        }
    }
}
