/*
 * Three report kinds numbered 0 to 2; EndOfShift is 0 and therefore the default.
 */
namespace Dispatch.Classes;

public enum ShiftReportType
{
    EndOfShift,
    EndOfDay,
    Reprint
}
