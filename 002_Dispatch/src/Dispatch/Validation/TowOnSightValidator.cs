/*
 * Validates a tow-on-sight create or update model. Account, plate and authorized caller must each
 * be non-empty, and no other field is checked.
 */
using FluentValidation;

using Dispatch.Models;

namespace Dispatch.Validation
{
	public class TowOnSightValidator : AbstractValidator<TowOnSightCreateUpdateModel>
	{
		public TowOnSightValidator()
		{
			RuleFor(t => t.Account).NotEmpty().WithMessage("Account must be selected");
			RuleFor(t => t.Plate).NotEmpty().WithMessage("Plate must be entered");
			RuleFor(t => t.AuthorizedCaller).NotEmpty().WithMessage("Authorized caller must be entered.");
		}
	}
}
