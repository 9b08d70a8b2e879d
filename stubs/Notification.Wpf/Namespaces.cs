// Stand-in for the Notification.Wpf package (not served here): namespaces the client names in using lines
// (MainViewModel.TrucksUsersBuyers.cs: using Notification.Wpf.Classes; using Notification.Wpf.Views;)
// but calls nothing from. A using line needs its namespace to exist; these markers make it so and add no API.
namespace Notification.Wpf.Classes
{
    internal static class NamespaceMarker
    {
    }
}

namespace Notification.Wpf.Views
{
    internal static class NamespaceMarker
    {
    }
}
