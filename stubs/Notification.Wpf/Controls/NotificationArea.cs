// Stand-in for Notification.Wpf.Controls.NotificationArea (Notification.Wpf package, not served here): the place in a
// view where its notifications appear (<notifications:NotificationArea x:Name="...NotificationArea"/>, in
// AccountUpdateDetailView.xaml and VehicleDetailView.xaml). An empty control; the toasts are the real package's work.
using System.Windows.Controls;

namespace Notification.Wpf.Controls
{
    public class NotificationArea : Control
    {
    }
}
