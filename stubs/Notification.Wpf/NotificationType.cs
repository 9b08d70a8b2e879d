// Stand-in for Notification.Wpf.NotificationType (Notification.Wpf package, not served here): the kinds the client
// passes with its notifications (NotificationType.Error, Warning, Success, Information, Notification).
namespace Notification.Wpf
{
    public enum NotificationType
    {
        Notification,
        Information,
        Success,
        Warning,
        Error
    }
}
