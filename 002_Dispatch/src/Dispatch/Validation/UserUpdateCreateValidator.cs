/*
 * Checks a user create or update form for a location, a full name and at least one role.
 */
using Dispatch.Models;
using FluentValidation;

namespace Dispatch.Validation;

public class UserUpdateCreateValidator : AbstractValidator<UserCreateUpdateModel>
{
    public UserUpdateCreateValidator()
    {
        RuleFor(u => u.LocationId).NotEmpty().WithMessage("Location must be selected.");
        RuleFor(u => u.FirstName).NotEmpty().WithMessage("First name must be entered");
        RuleFor(u => u.LastName).NotEmpty().WithMessage("Last name must be entered");
        // The rule is skipped once Dispatcher, Admin or Manager is set. Otherwise IsDriver must be
        // true, so it fails only when all four flags are false.
        RuleFor(u => u.IsDriver).NotEqual(false).When(u => !u.IsDispatcher && !u.IsAdmin && !u.IsManager)
            .WithMessage("At least one role (Driver, Dispatcher, Manager or Admin) must be selected.");
    }
}
