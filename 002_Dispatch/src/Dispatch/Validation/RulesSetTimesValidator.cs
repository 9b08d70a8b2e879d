/*
 * Validates a rule set's times: start and end times must both be set unless Is24Hours is true,
 * which skips both checks.
 */
using Common.DTOs.ParkingRule;

using FluentValidation;

namespace Dispatch.Validation
{
	public class RulesSetTimesValidator : AbstractValidator<RulesSetTimesDto>
	{
		public RulesSetTimesValidator()
		{
			When(r => !r.Is24Hours, () =>
			{
				RuleFor(t => t.StartTime).NotNull().WithMessage("Start time must be set.");
				RuleFor(t => t.EndTime).NotNull().WithMessage("End time must be set.");
			});
		}
	}
}
