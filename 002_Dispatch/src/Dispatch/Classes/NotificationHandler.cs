using Dispatch.Services;
using Dispatch.Static;
using Notification.Wpf;

namespace Dispatch.Classes
{
    /// <summary>
    /// Shows a toast in the window's notification area (by its x:Name), or on the desktop where no area is named.
    /// </summary>
    public static class NotificationHandler
    {
        public static void ShowDefaultError(string title)
        {
            ShowNotification(title, Constants.SEELOG);
        }

        public static void ShowMaterialNotification(string title, string message, NotificationType type)
        {
            ShowNotification(title, message, type);
        }

        public static void ShowNotification(NotificationContent content, int expirationTime = -1)
        {
            NotifyManager.GetInstance().Show(content, string.Empty, Expiration(expirationTime));
        }

        /// <param name="expirationTime">Milliseconds the toast stays; -1 keeps it until it is closed.</param>
        public static void ShowNotification(string title, string message, NotificationType type = NotificationType.Error,
            string areaName = null, int expirationTime = 5000)
        {
            NotifyManager.GetInstance().Show(title, message, type, areaName ?? string.Empty, Expiration(expirationTime));
        }

        private static TimeSpan Expiration(int milliseconds)
        {
            return milliseconds < 0 ? TimeSpan.MaxValue : TimeSpan.FromMilliseconds(milliseconds);
        }
    }
}
