using Dispatch.Classes;

namespace Dispatch.Extensions
{
    public static class PeriodLengthExtensions
    {
        /// <summary>
        /// The period as the visitor rules name it: "week", "month" or "year" ("... times per week").
        /// </summary>
        public static string ToPeriodString(this PeriodLength periodLength)
        {
            // Any other value gives an empty string rather than an exception.
            return periodLength switch
            {
                PeriodLength.Weekly => "week",
                PeriodLength.Monthly => "month",
                PeriodLength.Yearly => "year",
                _ => string.Empty
            };
        }
    }
}
