/*
 * On startup, initializes ShowMeTheXAML's display support and gives notification warnings a yellow
 * background, then calls the base OnStartup, which raises the Startup event.
 */
using Notification.Wpf.Constants;
using System.Windows;
using System.Windows.Media;
using System.Windows.Threading;

namespace Dispatch
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        protected override void OnStartup (StartupEventArgs e)
        {
            ShowMeTheXAML.XamlDisplay.Init();

            NotificationConstants.WarningBackgroundColor = new SolidColorBrush(Colors.Yellow);

            base.OnStartup (e);
        }
    }

}
