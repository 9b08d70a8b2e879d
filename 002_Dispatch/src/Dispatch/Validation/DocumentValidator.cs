/*
 * Requires a non-empty Description on a DocumentModel, which is the only rule here.
 */
using Dispatch.Models.Document;
using FluentValidation;

namespace Dispatch.Validation;

public class DocumentValidator : AbstractValidator<DocumentModel>
{
    public DocumentValidator() 
    {
        RuleFor(d => d.Description)
            .NotEmpty().WithMessage("Description must be entered.");
    }
}
