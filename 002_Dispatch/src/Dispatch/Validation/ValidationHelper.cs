using System.Threading.Tasks;
using Caliburn.Micro;
using Dispatch.ViewModels.Validation;
using FluentValidation;

namespace Dispatch.Validation
{
	/// <summary>
	/// Checks a form's model before it is saved; where the rules fail, lists their messages in a dialog.
	/// </summary>
	public static class ValidationHelper
	{
		/// <returns>True where the model passes, or where the errors may be overridden and the user overrides them.</returns>
		public static async Task<bool> Validate<T>(IWindowManager windowManager, IValidator<T> validator, T model, bool canOverride = false)
		{
			var result = await validator.ValidateAsync(model);
			if (result.IsValid)
			{
				return true;
			}

			var overridden = await windowManager.ShowDialogAsync(new ValidationErrorsViewModel(result, canOverride));

			return canOverride && overridden == true;
		}
	}
}
