/*
 * Validates a tow truck model, requiring both the truck number and the license to be non-empty.
 */
using FluentValidation;

using Dispatch.Models;

namespace Dispatch.Validation
{
	public class TowTruckValidator : AbstractValidator<TowTruckModel>
	{
		public TowTruckValidator()
		{
			RuleFor(t => t.TruckNumber).NotEmpty().WithMessage("Truck number must be entered.");
			RuleFor(t => t.License).NotEmpty().WithMessage("Plate must be entered.");
		}
	}
}
