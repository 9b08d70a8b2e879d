using System.Threading.Tasks;
using Caliburn.Micro;
using Dispatch.ViewModels.Validation;
using FluentValidation;

namespace Dispatch.Validation;

/// <summary>
/// Runs a form's validator; where it fails, the errors are shown (ValidationErrorsViewModel) before the form goes on.
/// </summary>
public static class ValidationHelper
{
    /// <summary>
    /// True where the model is valid, or where the user overrides the errors (only if canOverride).
    /// </summary>
    public static async Task<bool> Validate<T>(IWindowManager windowManager, IValidator<T> validator, T model, bool canOverride = false)
    {
        var result = validator.Validate(model);

        if (result.IsValid)
        {
            return true;
        }

        var overridden = await windowManager.ShowDialogAsync(new ValidationErrorsViewModel(result, canOverride));

        return canOverride && overridden == true;
    }
}
