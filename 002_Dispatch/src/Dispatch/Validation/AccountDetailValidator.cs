using Dispatch.Models;
using FluentValidation;

namespace Dispatch.Validation;

/// <summary>
/// AccountDetail entry form validation
/// </summary>
public class AccountDetailValidator : AbstractValidator<AccountDetailModel>
{
    /// <summary>
    /// AccountDetail entry validation rules
    /// </summary>
    public AccountDetailValidator()
    {
        // Name

        RuleFor(a => a.PropertyName)
            .NotEmpty()
            .WithName("Account Name");

        // Address

        RuleFor(a => a.PropertyAddress1)
            .NotEmpty()
            .WithName("Address1");

        // Call or Patrol

        RuleFor(a => a.CallPatrol)
            .NotEmpty()
            .WithName("Call/Patrol");
    }
}
