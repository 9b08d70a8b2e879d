/*
 * Checks a tow detail model field by field and pairs each required field with a short on-screen
 * message. A separate junking validator checks the same model type with a different rule set.
 */
using Common.DTOs.Tow_Truck;
using Common.DTOs.User;
using Dispatch.Models;
using FluentValidation;

namespace Dispatch.Validation;

public class TowValidator : AbstractValidator<TowDetailModel>
{
    public TowValidator()
    {
        RuleFor(t => t.CallPatrol).NotEmpty().WithMessage("CALL or PATROl must be selected");

        RuleFor(t => t.Driver).NotEmpty().WithMessage("Driver required");

        RuleFor(t => t.Truck).NotEmpty().WithMessage("Truck required");

        RuleFor(t => t.IccInvoiceNumber).NotEmpty().WithMessage("ICC Invoice No. required");

        RuleFor(t => t.Account).NotNull().WithMessage("Account required");

        RuleFor(t => t.ELocator).NotNull().WithMessage("Address required");

        RuleFor(t => t.ReasonForTow).NotEmpty().WithMessage("Reason for tow required");
        RuleFor(t => t.VehicleYear).NotEmpty().WithMessage("Year req.");
        RuleFor(t => t.VehicleMake).NotEmpty().WithMessage("Make required");
        RuleFor(t => t.VehicleModel).NotEmpty().WithMessage("Model required");
        RuleFor(t => t.License).NotEmpty().WithMessage("Plate or 'NONE' req.");
        RuleFor(t => t.LicenseState).NotEmpty().WithMessage("St. req.");

        RuleFor(t => t.OperatorId).NotEmpty().WithMessage("Badge number required");

        // The stop cascade means an empty VIN reports only "VIN required"; the 17-character check
        // runs only once a value exists, so "ABC" fails with the length message.
        RuleFor(t => t.Vin).Cascade(CascadeMode.Stop).NotEmpty().WithMessage("VIN required").Length(17).WithMessage("VIN not 17 digits");

        RuleFor(t => t.Yard).NotEmpty().WithMessage("Yard req.");

        RuleFor(t => t.VehicleWeight).NotNull().WithMessage("Weight required");

        // GVWR is required only when the weight id is above 1. A null VehicleWeight makes the
        // lifted comparison false, so only the weight message appears.
        RuleFor(t => t.Gvwr).NotEmpty().When(t => t.VehicleWeight?.VehicleWeightId > 1).WithMessage("GVWR required");
    }
}
