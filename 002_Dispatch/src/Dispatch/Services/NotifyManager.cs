/*
 * Gives out one shared NotificationManager: the first GetInstance call creates it, and every later
 * call returns that same object.
 */
using Notification.Wpf;

namespace Dispatch.Services
{
    public class NotifyManager
    {
        protected NotifyManager()
        {
        }

        private static NotificationManager instance;

        public static NotificationManager GetInstance()
        {
            if (instance == null)
            {
                instance = new NotificationManager();
            }

            return instance;
        }
    }
}
