/*
 * Validates an ELocateModel by requiring a non-empty Address, which fails with a message naming
 * that field.
 */
using Dispatch.Models;
using FluentValidation;

namespace Dispatch.Validation
{
    public class ElocateValidator : AbstractValidator<ELocateModel>
    {
        public ElocateValidator()
        {
            RuleFor(e => e.Address)
                .NotEmpty()
                .WithMessage("Address must be entered");
        }
    }
}
