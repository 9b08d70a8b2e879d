/*
 * Requires a buyer name when a vehicle buyer is created or updated.
 */
using Dispatch.Models;
using FluentValidation;

namespace Dispatch.Validation;

public class VehicleBuyerValidator : AbstractValidator<VehicleBuyerCreateUpdateModel>
{
    public VehicleBuyerValidator()
    {

        RuleFor(v => v.BuyerName).NotEmpty().WithMessage("Company name must be entered.");
    }
}
