using Dispatch.Models;
using FluentValidation;

namespace Dispatch.Validation;

/// <summary>
/// EmailAddress entry form validation
/// </summary>
public class EmailAddressValidator : AbstractValidator<EmailAddressModel>
{
    /// <summary>
    /// EmailAddress entry validation rules
    /// </summary>
    public EmailAddressValidator()
    {
        // WithMessage covers only the EmailAddress check, so a blank address gets NotEmpty's
        // default message.
        RuleFor(e => e.Address)
            .NotEmpty()
            .EmailAddress()
            .WithMessage($"Invalid email address..");

        // AccounId

        RuleFor(e => e.AccountId)
            .NotEmpty()
            .WithMessage("Account must be selected.");
    }
}
