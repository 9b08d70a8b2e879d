using System.Threading.Tasks;
using Caliburn.Micro;
using Dispatch.ViewModels.Validation;
using FluentValidation;

namespace Dispatch.Validation
{
    /// <summary>
    /// Checks a record with its validator. Where it fails, the errors are shown (ValidationErrorsViewModel) and the
    /// answer is whether the user overrode them, which only a caller passing canOverride lets him do.
    /// </summary>
    public static class ValidationHelper
    {
        public static async Task<bool> Validate<T>(IWindowManager windowManager, IValidator<T> validator, T model,
            bool canOverride = false)
        {
            var result = validator.Validate(model);

            if (result.IsValid)
            {
                return true;
            }

            return await windowManager.ShowDialogAsync(new ValidationErrorsViewModel(result, canOverride)) == true;
        }
    }
}
