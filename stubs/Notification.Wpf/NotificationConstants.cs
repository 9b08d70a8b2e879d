// Stand-in for the Notification.Wpf package (not served here): only what the client calls.
// NotificationConstants: the background brushes of the kinds of notification, set by App.OnStartup and MainViewModel.
using System.Windows.Media;

namespace Notification.Wpf.Constants
{
    public static class NotificationConstants
    {
        public static Brush WarningBackgroundColor { get; set; }
        public static Brush SuccessBackgroundColor { get; set; }
        public static Brush ErrorBackgroundColor { get; set; }
    }
}
