// Stand-in for MaterialDesignThemes.Wpf.HintAssist (MaterialDesignThemes package, not served here): the attached
// property the views set on text boxes and combo boxes (materialDesign:HintAssist.Hint="..."). The stand-in keeps
// the value; showing it as a floating hint is the real package's template work.
using System.Windows;

namespace MaterialDesignThemes.Wpf
{
    public static class HintAssist
    {
        public static readonly DependencyProperty HintProperty = DependencyProperty.RegisterAttached(
            "Hint", typeof(object), typeof(HintAssist), new PropertyMetadata(null));

        public static object GetHint(DependencyObject element) => element.GetValue(HintProperty);

        public static void SetHint(DependencyObject element, object value) => element.SetValue(HintProperty, value);
    }
}
