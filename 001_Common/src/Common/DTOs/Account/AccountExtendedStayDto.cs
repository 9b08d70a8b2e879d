/*
 * Carries only an account's extended-stay settings, the Es fields, with the location id and the
 * property name and city to identify it. The field types match the Es fields of
 * AccountCreateUpdateDto, including which ones are nullable.
 */
namespace Common.DTOs.Account
{
    public class AccountExtendedStayDto
    {
        public int AccountId { get; set; }

        public bool? EsConsecutiveDays { get; set; }

        public string EsDefaultPassColor { get; set; }

        public bool EsEnteredDateIsToday { get; set; }

        public bool? EsFixedPeriod { get; set; }

        public bool EsHasExtendedStay { get; set; }

        public int? EsMaximunCallsInPeriod { get; set; }

        public bool EsPassColorMatters { get; set; }

        public bool EsPassMultipleColors { get; set; }

        public int EsPeriodLength { get; set; }

        public int? EsRollingPeriodDays { get; set; }

        public bool EsUsePassOnly { get; set; }

        public int? EsWeeklyStartDate { get; set; }

        public int LocationId { get; set; }

        public string PropertyCity { get; set; }

        public string PropertyName { get; set; }
    }
}
