/*
 * Validates a tow posting, requiring a non-null post date and a shift value other than zero.
 */
using FluentValidation;

using Dispatch.Models.Tow;

namespace Dispatch.Validation
{
	public class PostTowsValidator : AbstractValidator<PostTowsModel>
	{
		public PostTowsValidator()
		{
			RuleFor(p => p.PostDate).NotNull().WithMessage("Date must be selected");
			RuleFor(p => p.PostShift).NotEqual(0).WithMessage("Shift must be selected.");
		}
	}
}
