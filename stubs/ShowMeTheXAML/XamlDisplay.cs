// Stand-in for the ShowMeTheXAML package (not served here): only what the client calls.
// XamlDisplay shows the XAML of a control in the designer's sample pages; the client only initialises it.
namespace ShowMeTheXAML
{
    public static class XamlDisplay
    {
        public static void Init()
        {
        }
    }
}
