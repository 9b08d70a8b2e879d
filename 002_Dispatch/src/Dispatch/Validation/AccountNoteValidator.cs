/*
 * Rejects an AccountNoteModel whose Note is empty, which is the only rule applied.
 */
using Dispatch.Models.Account;
using FluentValidation;

namespace Dispatch.Validation;

public class AccountNoteValidator : AbstractValidator<AccountNoteModel>
{
    public AccountNoteValidator()
    {
        RuleFor(n => n.Note)
            .NotEmpty().WithMessage("Note cannot be empty.");
    }
}
