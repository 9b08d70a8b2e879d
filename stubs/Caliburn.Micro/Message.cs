// Stand-in for Caliburn.Micro (not served here): the Message.Attach attached property the main window's XAML sets
// ("[Event X] = [Action Method(parameters)]"). Running the action needs a window: the stand-in only holds the text.
using System.Windows;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://www.caliburnproject.org", "Caliburn.Micro")]

namespace Caliburn.Micro
{
    public static class Message
    {
        public static readonly DependencyProperty AttachProperty =
            DependencyProperty.RegisterAttached("Attach", typeof(string), typeof(Message), new PropertyMetadata(null));

        public static string GetAttach(DependencyObject d) => (string)d.GetValue(AttachProperty);

        public static void SetAttach(DependencyObject d, string attachText) => d.SetValue(AttachProperty, attachText);
    }
}
