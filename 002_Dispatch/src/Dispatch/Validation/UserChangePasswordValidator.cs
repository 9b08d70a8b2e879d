/*
 * Checks a password-change request: a user name, a new password, and a matching confirmation.
 */
using Dispatch.Models.User;
using FluentValidation;

namespace Dispatch.Validation;

public class UserChangePasswordValidator : AbstractValidator<ChangePasswordModel>
{
    public UserChangePasswordValidator()
    {
        RuleFor(u => u.NewPassword).NotEmpty().WithMessage("New password must be entered.");
        RuleFor(u => u.ConfirmPassword).NotEmpty().WithMessage("You must confirm the new password.");
        // The match check runs alongside the empty checks. An empty new password with a filled
        // confirmation gets both the "entered" and "does not match" messages.
        RuleFor(u => u.NewPassword).Equal(u => u.ConfirmPassword).WithMessage("New password does not match confirmation.");
        RuleFor(u => u.UserName).NotEmpty().WithMessage("Username must be entered.");
    }
}
