/*
 * Validates a police department DTO, requiring a location id above zero and a non-empty department
 * name.
 */
using Common.DTOs.Police;

using FluentValidation;

namespace Dispatch.Validation
{
	public class PoliceDeptValidator : AbstractValidator<PoliceDepartmentDto>
	{
		public PoliceDeptValidator()
		{
			RuleFor(p => p.LocationId).GreaterThan(0).WithMessage("Location must be selected.");
			RuleFor(p => p.DeptName).NotEmpty().WithMessage("Department name must be entered");
		}
	}
}
