/*
 * Checks a vacation entry for an employee and a start and end date, and rejects an end before the
 * start.
 */
using Common.DTOs.ScheduleEvent;
using FluentValidation;

namespace Dispatch.Validation;

public class VacationDtoValidator : AbstractValidator<VacationDto>
{
    public VacationDtoValidator()
    {
        RuleFor(v => v.Employee).NotNull().WithMessage("Employee must be selected.");
        RuleFor(v => v.StartDate).NotNull().WithMessage("Start date must be selected");
        RuleFor(v => v.EndDate).NotNull().WithMessage("End date must be selected");
        // An end equal to the start passes. For example, start and end on the same date is
        // accepted, while an end one day earlier fails.
        RuleFor(v => v.EndDate).GreaterThanOrEqualTo(v => v.StartDate).WithMessage("End date cannot be earlier than start date.");
    }
}
