using System.Threading.Tasks;
using Caliburn.Micro;
using Dispatch.ViewModels.Validation;
using FluentValidation;

namespace Dispatch.Validation
{
    /// <summary>
    /// Validates a screen's model before it is saved; where it fails, the errors are shown in the validation dialog.
    /// </summary>
    public static class ValidationHelper
    {
        /// <param name="canOverride">The dialog offers to save anyway; its Override answers true.</param>
        /// <returns>True where the model is valid, or the user overrode the errors.</returns>
        public static async Task<bool> Validate<T>(IWindowManager windowManager, IValidator<T> validator, T model,
            bool canOverride = false)
        {
            var result = await validator.ValidateAsync(model);

            if (result.IsValid)
            {
                return true;
            }

            var answer = await windowManager.ShowDialogAsync(new ValidationErrorsViewModel(result, canOverride));

            return answer == true;
        }
    }
}
