/*
 * Validates a sign detail, requiring a non-empty account and a non-empty description of the work
 * to be done.
 */
using Common.DTOs.Sign;

using FluentValidation;

namespace Dispatch.Validation
{
	public class SignValidator : AbstractValidator<SignDetailDto>
	{
		public SignValidator()
		{
			RuleFor(s => s.Account).NotEmpty().WithMessage("Account must be selected");
			RuleFor(s => s.Description).NotEmpty().WithMessage("A description of what needs to be done must be entered.");
		}
	}
}
