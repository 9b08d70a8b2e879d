using System.Threading.Tasks;
using Caliburn.Micro;
using Dispatch.ViewModels.Validation;
using FluentValidation;

namespace Dispatch.Validation
{
	/// <summary>
	/// Validates a model and, when it fails, shows the errors (ValidationErrorsViewModel). True when the model is
	/// valid or the user overrode the errors (canOverride).
	/// </summary>
	public static class ValidationHelper
	{
		public static async Task<bool> Validate<T>(IWindowManager windowManager, IValidator<T> validator, T instance,
			bool canOverride = false)
		{
			var result = await validator.ValidateAsync(instance);
			if (result.IsValid) return true;

			var overridden = await windowManager.ShowDialogAsync(new ValidationErrorsViewModel(result, canOverride));
			return overridden == true;
		}
	}
}
