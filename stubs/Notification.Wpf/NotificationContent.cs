// Stand-in for Notification.Wpf.NotificationContent (Notification.Wpf package, not served here), written from
// MainViewModel's tow-request prompt (MainViewModel.StartupAndHub.cs), which fills these properties and hands
// the content to the notification manager.
using System.Windows.Media;

namespace Notification.Wpf
{
    public class NotificationContent
    {
        public string Title { get; set; }
        public string Message { get; set; }
        public NotificationType Type { get; set; }
        public Brush Background { get; set; }
        public Brush Foreground { get; set; }
        public object LeftButtonContent { get; set; }
        public Action LeftButtonAction { get; set; }
        public object RightButtonContent { get; set; }
        public Action RightButtonAction { get; set; }
        public bool CloseOnClick { get; set; }
    }
}
