// Stand-in for AutoUpdaterDotNET.AutoUpdater (Autoupdater.NET.Official package, not served here), written from
// MainViewModel's update check (MainViewModel.MenuCommands.cs):
//     AutoUpdater.RunUpdateAsAdmin = false;
//     AutoUpdater.Start("https://.../DispatchVersion.xml?...");
// The real Start reads the update feed and asks the user in a dialog whether to update; that needs a screen and the
// update server, so this stand-in keeps the setting and starts nothing, without throwing.
namespace AutoUpdaterDotNET
{
    public static class AutoUpdater
    {
        public static bool RunUpdateAsAdmin { get; set; }

        public static void Start(string appCast)
        {
        }
    }
}
