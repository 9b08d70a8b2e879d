/*
 * Validates tow requests in two separate ways. The parameterless constructor checks the main
 * request fields, and the timeOption constructor checks only one scheduling field. One instance
 * never holds both rule sets, so both validators must run to apply both.
 */
using Dispatch.Models;

using FluentValidation;

namespace Dispatch.Validation
{
	public class TowRequestValidator : AbstractValidator<TowRequestDetailModel>
	{
		public TowRequestValidator()
		{
			RuleFor(t => t.Account).NotNull().WithMessage("Account must be selected.");
			// Address may be empty only when Location holds non-whitespace text.
			RuleFor(t => t.Address).NotEmpty().When(t => string.IsNullOrWhiteSpace(t.Location)).WithMessage("Either address must be entered or notes entered in 'Additional Information'");
			RuleFor(t => t.CallerName).NotEmpty().WithMessage("Name of person authorizing tow must be entered.");
			RuleFor(t => t.Reason).NotEmpty().When(t => t.IsResidentCall == false).WithMessage("Reason for tow must be entered.");
			// Driver is required for statuses 1, 2 and 5 through 9; any other status, such as 3 or
			// 4, skips it.
			RuleFor(t => t.Driver).NotEmpty().When(t => t.RequestStatus == 1 || t.RequestStatus == 2 || t.RequestStatus == 5 || t.RequestStatus == 6 || t.RequestStatus == 7 || t.RequestStatus == 8 || t.RequestStatus == 9).WithMessage("Driver must be selected.");
		}

		/// <summary>
		/// timeOption 1 requires FutureDateTime and 2 requires StickerHours; any other value leaves
		/// no rules, so validation always passes.
		/// </summary>
		public TowRequestValidator(int timeOption)
		{
			if (timeOption == 1)
			{
				RuleFor(t => t.FutureDateTime).NotEmpty().WithMessage("Date and time for tow must be entered.");
			}
			else if (timeOption == 2)
			{
				RuleFor(t => t.StickerHours).NotEmpty().WithMessage("Number of hours to sticker must be entered.");
			}
		}
	}
}
