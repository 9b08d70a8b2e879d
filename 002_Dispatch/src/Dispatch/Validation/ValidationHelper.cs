using Caliburn.Micro;
using Dispatch.ViewModels.Validation;
using FluentValidation;

namespace Dispatch.Validation
{
    /// <summary>
    /// Validates a model before it is saved; where it is not valid, shows the errors (ValidationErrorsViewModel)
    /// and answers whether the user overrode them. Written from its callers (the detail screens' Save).
    /// </summary>
    public static class ValidationHelper
    {
        public static async Task<bool> Validate<T>(IWindowManager windowManager, IValidator<T> validator, T model,
            bool canOverride = false)
        {
            var result = await validator.ValidateAsync(model);
            if (result.IsValid)
            {
                return true;
            }

            return await windowManager.ShowDialogAsync(new ValidationErrorsViewModel(result, canOverride)) == true;
        }
    }
}
