/*
 * Numbered like PeriodLength: Weekly 1, Monthly 2, Yearly 3, with the default 0 left unnamed.
 */
namespace Dispatch.Classes;

public enum VisitorPeriodLength
{
    Weekly = 1,
    Monthly,
    Yearly
}
