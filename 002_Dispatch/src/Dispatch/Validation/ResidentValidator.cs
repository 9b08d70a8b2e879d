/*
 * Validates a resident: the address id must be non-zero and the name non-empty. Unit is required
 * only when the constructor gets needsUnit true.
 */
using FluentValidation;
using Dispatch.Models;

namespace Dispatch.Validation
{
	public class ResidentValidator : AbstractValidator<ResidentModel>
	{
		public ResidentValidator(bool needsUnit)
		{
			RuleFor(r => r.AddressId).NotEqual(0).WithMessage("Address must be selected.");
			RuleFor(r => r.Name).NotEmpty().WithMessage("Name must be entered.");
			if (needsUnit)
			{
				RuleFor(r => r.Unit).NotEmpty().WithMessage("Unit must be entered");
			}
		}
	}
}
