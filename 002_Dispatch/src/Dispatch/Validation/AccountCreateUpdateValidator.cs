/*
 * Validates an AccountCreateUpdateModel. Name, first address line, city and the Call or Patrol
 * choice are checked on every run, and the management-company checks live in the "PropMgmt" rule
 * set.
 */
using Dispatch.Models;
using FluentValidation;

namespace Dispatch.Validation
{
    public class AccountCreateUpdateValidator : AbstractValidator<AccountCreateUpdateModel>
    {
        public AccountCreateUpdateValidator()
        {
            RuleFor(a => a.PropertyName)
                .NotEmpty().WithMessage("Account Name must be entered.");

            RuleFor(a => a.PropertyAddress1)
                .NotEmpty().WithMessage("Address must be entered.");

            RuleFor(a => a.PropertyCity)
                .NotEmpty().WithMessage("City must be entered.");

            RuleFor(a => a.CallPatrol)
                .NotEmpty().WithMessage("Call or Patrol must be selected");

            // FluentValidation runs a named rule set only when the caller asks for it by name, so
            // a plain Validate call skips these two rules.
            RuleSet("PropMgmt", () =>
            {
                // AccountId may be empty only when IsNewPropertyMangement is true.
                RuleFor(a => a.AccountId)
                    .NotEmpty()
                    .When(a => !a.IsNewPropertyMangement)
                    .WithMessage("Unknown property management. If this is a new management company, check 'Create New Entry'.");

                RuleFor(a => a.PropertyManagementId)
                    .NotEmpty()
                    .WithMessage("Management company must be entered.");
            });
        }
    }
}
