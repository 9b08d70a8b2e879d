/*
 * Checks a tow detail model for junking: VIN, make, origin, buyer, truck plate, and non-zero tow
 * fee and purchase price. This is a different set from the tow validator's rules.
 */
using Dispatch.Models;
using FluentValidation;

namespace Dispatch.Validation;

public class VehicleJunkingValidator : AbstractValidator<TowDetailModel>
{
    public VehicleJunkingValidator()
    {

        RuleFor(v => v.Vin).NotEmpty().WithMessage("VIN must be entered.");
        RuleFor(v => v.VehicleMake).NotEmpty().WithMessage("Make must be entered.");
        RuleFor(v => v.TowedFrom).NotEmpty().WithMessage("Location towed from must be entered.");
        RuleFor(v => v.Buyer).NotEmpty().WithMessage("Buyer must be selected.");
        // No cascade mode is set, so a failing empty check does not stop the zero check on the
        // same fee.
        RuleFor(v => v.TowFee).NotEmpty().WithMessage("Tow fee must be entered.").NotEqual(0m).WithMessage("Tow fee must be greater than zero.");
        RuleFor(v => v.ScrapValue).NotEmpty().WithMessage("Purchase price must be entered.").NotEqual(0m).WithMessage("Purchase price must be greater than zero.");
        RuleFor(v => v.TruckPlate).NotEmpty().WithMessage("Tow truck must be selected.");
    }
}
