/*
 * Validates a ParkingRuleModel: a description is required, and the rule's hours must either be
 * fully bounded or marked as 24 hours.
 */
using Dispatch.Models;
using FluentValidation;

namespace Dispatch.Validation;

public class ParkingRuleValidator : AbstractValidator<ParkingRuleModel>
{
    public ParkingRuleValidator()
    {
        RuleFor(r => r.RuleDescription)
            .NotEmpty().WithMessage("Description must be entered.");

        // If either time is missing, Is24Hours must be true, and with both times set it may hold
        // either value.
        RuleFor(r => r.Is24Hours)
            .Equal(true)
            .When(r => !r.StartTime.HasValue || !r.EndTime.HasValue)
            .WithMessage("Start and End times must be entered, or '24 Hours' checked.");
    }
}
