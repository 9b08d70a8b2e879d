using Dispatch.Models;
using FluentValidation;

namespace Dispatch.Validation;

/// <summary>
/// OnProperty entry form validation
/// </summary>
public class OnPropertyValidator : AbstractValidator<OnPropertyCreateUpdateModel>
{
    /// <summary>
    /// OnProperty entry validation rules
    /// </summary>
    public OnPropertyValidator()
    {
        // PropertyName is the only field checked; the message calls it the location.
        RuleFor(o => o.PropertyName)
            .NotEmpty().WithMessage("Location must be entered.");
    }
}
