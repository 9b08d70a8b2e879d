/*
 * Validates a property management model with one rule: the property company name must not be
 * empty.
 */
using FluentValidation;
using Dispatch.Models;

namespace Dispatch.Validation
{
	public class PropertyManagementValidator : AbstractValidator<PropertyManagementModel>
	{
		public PropertyManagementValidator()
		{
			RuleFor(p => p.PropertyCompany).NotEmpty().WithMessage("Property management name must be entered.");
		}
	}
}
