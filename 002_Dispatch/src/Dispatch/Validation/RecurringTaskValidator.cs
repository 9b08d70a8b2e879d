/*
 * Validates a recurring task. Description and scheduled time are always required, and Period
 * values 1, 2 and 3 each add their own extra checks.
 */
using FluentValidation;

using Dispatch.Models.RecurringTasks;

namespace Dispatch.Validation
{
	public class RecurringTaskValidator : AbstractValidator<RecurringTaskModel>
	{
		public RecurringTaskValidator()
		{
			RuleFor(r => r.Description).NotEmpty().WithMessage("Description must be entered.");

			When(t => t.Period == 1, () => {
				// The rule is attached to Sunday but only runs when every other weekday is false,
				// so it fails only when no day is ticked; for example, Wednesday alone passes.
				RuleFor(t => t.Sunday).NotEqual(false).When(t => !t.Monday &&
					!t.Tuesday && !t.Wednesday && !t.Thursday && !t.Friday &&
					!t.Saturday).WithMessage("At least one day must be selected.");
			});

			When(t => t.Period == 2, () => {
				RuleFor(t => t.DayOfMonth).NotNull().WithMessage("Day oF month must be selected.");
			});

			When(t => t.Period == 3, () => {
				RuleFor(t => t.DateOfYearMonth).NotNull().WithMessage("Month must be selected.");
				RuleFor(t => t.DateOfYearDay).NotNull().WithMessage("Day of month must be selected.");
			});

			RuleFor(t => t.ScheduledTime).NotNull().WithMessage("Time must be entered.");
		}
	}
}
