/*
 * Requires a yard name on a tow yard model.
 */
using Dispatch.Models;
using FluentValidation;

namespace Dispatch.Validation;

public class YardValidator : AbstractValidator<TowYardModel>
{
    public YardValidator()
    {
        RuleFor(y => y.YardName).NotEmpty().WithMessage("Yard name must be entered.");
    }
}
