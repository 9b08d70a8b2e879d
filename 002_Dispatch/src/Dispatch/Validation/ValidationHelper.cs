using System.Threading.Tasks;
using Caliburn.Micro;
using Dispatch.ViewModels.Validation;
using FluentValidation;

namespace Dispatch.Validation;

/// <summary>
/// Validates a form's model before it is saved; a model that fails is not saved, and its errors are listed in a
/// dialog (ValidationErrorsViewModel), which may let the user save it anyway where <paramref name="canOverride"/>.
/// </summary>
public static class ValidationHelper
{
    public static async Task<bool> Validate<T>(IWindowManager windowManager, IValidator<T> validator, T model, bool canOverride = false)
    {
        var result = await validator.ValidateAsync(model);

        if (result.IsValid)
        {
            return true;
        }

        return await windowManager.ShowDialogAsync(new ValidationErrorsViewModel(result, canOverride)) == true;
    }
}
