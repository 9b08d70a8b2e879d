/*
 * Checks a vehicle record where exactly one of plate or VIN is given, plus a make unless a model
 * is present.
 */
using Dispatch.Models;
using FluentValidation;

namespace Dispatch.Validation;
public class VehicleValidator : AbstractValidator<VehicleModel>
{
    public VehicleValidator()
    {
        ClassLevelCascadeMode = CascadeMode.StopOnFirstFailure;
        // Plate and VIN are tested with IsNullOrEmpty, so a whitespace-only VIN counts as entered
        // and makes any plate an error.
        RuleFor(v => v.Plate).NotEmpty().When(v => string.IsNullOrEmpty(v.Vin)).WithMessage("Either plate or VIN must be entered.");
        RuleFor(v => v.Plate).Empty().When(v => !string.IsNullOrEmpty(v.Vin)).WithMessage("Both plate and VIN cannot be entered.");
        RuleFor(v => v.Vin).Empty().When(v => !string.IsNullOrEmpty(v.Plate)).WithMessage("Both plate and VIN cannot be entered.");
        // Make is required only when Model is null, empty or whitespace. A model of "Civic" alone
        // passes.
        RuleFor(v => v.Make).NotEmpty().When(v => string.IsNullOrWhiteSpace(v.Model)).WithMessage("Make and/or model must be entered.");
    }
}
