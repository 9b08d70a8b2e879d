/*
 * Weekly starts at 1, so Monthly is 2 and Yearly is 3, and the default 0 matches no named member.
 */
namespace Dispatch.Classes;

public enum PeriodLength
{
    Weekly = 1,
    Monthly,
    Yearly
}
