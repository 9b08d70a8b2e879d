/*
 * Rejects a LocationModel whose Name is empty, which is the only check applied to a location.
 */
using Dispatch.Models;
using FluentValidation;

namespace Dispatch.Validation
{
    public class LocationValidator : AbstractValidator<LocationModel>
    {
        public LocationValidator()
        {
            RuleFor(l => l.Name)
                .NotEmpty()
                .WithMessage("Location name must be entered.");
        }
    }
}
