/*
 * Requires Description, Subject and Body of a FormDto to be non-empty. The rules are independent,
 * so all three failures can be reported together.
 */
using Common.DTOs;
using FluentValidation;

namespace Dispatch.Validation
{
    public class FormValidator : AbstractValidator<FormDto>
    {
        public FormValidator()
        {
            RuleFor(f => f.Description).NotEmpty().WithMessage("Description must be entered.");
            RuleFor(f => f.Subject).NotEmpty().WithMessage("Email subject must be entered.");
            RuleFor(f => f.Body).NotEmpty().WithMessage("Email body cannot be blank.");
        }
    }
}
