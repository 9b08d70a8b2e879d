// Stand-in for Notification.Wpf.NotificationManager (Notification.Wpf package, not served here). The client makes one
// (`new NotificationManager()` in Services/NotifyManager.GetInstance) and its notification handler shows through it
// a title, a message and a NotificationType, or a NotificationContent, in the NotificationArea named by areaName
// (the views' <notifications:NotificationArea x:Name="...NotificationArea"/>) for expirationTime.
// A toast needs a screen: this stand-in shows nothing, and does not throw.
namespace Notification.Wpf
{
    public class NotificationManager
    {
        public void Show(string title, string message, NotificationType type, string areaName = "", TimeSpan? expirationTime = null)
        {
        }

        public void Show(object content, string areaName = "", TimeSpan? expirationTime = null)
        {
        }
    }
}
