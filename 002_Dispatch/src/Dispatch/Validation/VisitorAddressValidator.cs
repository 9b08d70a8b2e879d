/*
 * Requires a street address on a visitor address model.
 */
using Dispatch.Models;
using FluentValidation;

namespace Dispatch.Validation;

public class VisitorAddressValidator : AbstractValidator<VisitorAddressModel>
{
    public VisitorAddressValidator()
    {
        RuleFor(a => a.StreetAddress).NotEmpty().WithMessage("Address must be entered.");
    }
}
