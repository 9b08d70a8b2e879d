/*
 * Gives this assembly's four-part version as a string, such as 1.2.0.0.
 */
namespace Dispatch.DataAccess.Client;

public static class AppVersion
{
    public static string Version => typeof(AppVersion).Assembly.GetName().Version.ToString();
}
