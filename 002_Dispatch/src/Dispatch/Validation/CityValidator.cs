using Dispatch.Models;
using FluentValidation;

namespace Dispatch.Validation;

/// <summary>
/// City entry form validation
/// </summary>
public class CityValidator : AbstractValidator<CityModel>
{
    /// <summary>
    /// City entry validation rules
    /// </summary>
    public CityValidator()
    {
        // Only the name is required; whitespace-only input is rejected.
        RuleFor(c => c.CityName)
            .NotEmpty().WithMessage("City name must be entered.");
    }
}
