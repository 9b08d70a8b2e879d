/*
 * Three ordered severities numbered 0 to 2; an unset LogLevel reads as Information.
 */
namespace Dispatch.Classes;

public enum LogLevel
{
    Information,
    Warning,
    Error
}
