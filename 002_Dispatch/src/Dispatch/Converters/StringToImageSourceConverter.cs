/*
 * Turns a string holding an absolute file path or URI into an image for a binding. When loading
 * fails, it writes an error entry to the system log in the background, shows a notification and
 * returns null. The constructor resolves IHttpClientFactory from the Caliburn.Micro IoC container,
 * so the container must be set up before any instance is created, including instances created from
 * XAML. Values that are not strings give null with no log entry.
 */
using Caliburn.Micro;
using Dispatch.Classes;
using Dispatch.Models;
using Dispatch.Services;
using Notification.Wpf;
using System;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Dispatch.Converters
{
    [ValueConversion(typeof(string), typeof(ImageSource))]
    public class StringToImageSourceConverter : IValueConverter
    {
		private readonly SystemLogRepository _systemLogrepository;
        public StringToImageSourceConverter()
		{
            // Each converter instance builds its own log repository from the shared factory.
            var httpClientFactory = IoC.Get<IHttpClientFactory>();
            _systemLogrepository = new SystemLogRepository(httpClientFactory);
        }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value is not string source)
                return null;

            // A relative path makes new Uri throw, so it ends in the catch below like a missing or
            // unreadable file.
            try
            {
                // Attempt to create a BitmapFrame from the provided File Path (in string format).
                return BitmapFrame.Create(new Uri(source), BitmapCreateOptions.None, BitmapCacheOption.None);
            }
            catch (Exception e)
            {
                SystemLogModel log = new(LogLevel.Error, "StringToImageSourceConverter.Convert", e);
                // The log write runs on a pool thread and is not awaited, so Convert returns at
                // once, and the discard drops the repository's result.
                _ = Task.Run(async () => {
                    return await _systemLogrepository.Create(log);
                });

                NotificationHandler.ShowNotification("Unable to load image.", e.Message, NotificationType.Error);
                // Null leaves the bound image empty instead of passing the failure on to the
                // binding.
                return null;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			throw new NotImplementedException();
		}
    }
}
