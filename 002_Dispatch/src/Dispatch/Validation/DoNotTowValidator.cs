/*
 * Validates a DoNotTowModel. It needs a start date and then either an end date later than the
 * start or the UFN flag, but not both. A vehicle must be described by make, model, plate or
 * comments, and plate and VIN cannot both be given.
 */
using Dispatch.Models;
using FluentValidation;

namespace Dispatch.Validation;

/// <summary>
/// Do not tow entry form validation
/// </summary>
public class DoNotTowValidator : AbstractValidator<DoNotTowModel>
{
    /// <summary>
    /// Do not tow entry rules
    /// </summary>
    public DoNotTowValidator(bool checkAccount = true)
    {
        // With Stop, validation ends at the first rule that fails, so one message is reported and
        // the rule order decides which one.
        ClassLevelCascadeMode = CascadeMode.Stop;

        // Passing false leaves out the Account rule, and every other rule stays the same.
        if (checkAccount)
        {
            RuleFor(d => d.Account)
               .NotNull().WithMessage("Account must be entered.");
        }

        // Start date
        RuleFor(d => d.StartDate)
            .NotNull().WithMessage("Start date must be entered.");

        // either end date or UFN must be entered, not both
        RuleFor(d => d.UntilFurtherNotice)
            .Equal(false)
            .When(d => d.EndDate.HasValue)
            .WithMessage("Enter end date OR select UFN, not both.");

        RuleFor(d => d.EndDate)
            .NotNull()
            .When(d => d.UntilFurtherNotice == false)
            .WithMessage("End date must be entered or UFN checked.");

        RuleFor(d => d.EndDate)
           .Null()
           .When(d => d.UntilFurtherNotice)
           .WithMessage("End date cannot be entered when UFN is checked");

        RuleFor(d => d.EndDate)
            .GreaterThan(d => d.StartDate)
            .When(d => d.UntilFurtherNotice == false)
            .WithMessage("End date must be after start date.");

        // Comments are required only when make, model and license are all null or whitespace, so a
        // VIN on its own does not satisfy this rule.
        RuleFor(d => d.Comments).NotEmpty()
            .When(d => string.IsNullOrWhiteSpace(d.VehicleMake) && string.IsNullOrWhiteSpace(d.VehicleModel) && string.IsNullOrWhiteSpace(d.License))
            .WithMessage("Either vehicle information must be entered or something noted in comments.");

        // This rule and the next mirror each other, so a model with both plate and VIN fails here
        // on License and stops.
        RuleFor(d => d.License)
           .Empty()
           .When(d => !string.IsNullOrWhiteSpace(d.Vin))
           .WithMessage("Both plate and VIN cannot be entered.");

        RuleFor(d => d.Vin)
            .Empty()
            .When(d => !string.IsNullOrWhiteSpace(d.License))
            .WithMessage("Both plate and VIN cannot be entered.");
    }
}
