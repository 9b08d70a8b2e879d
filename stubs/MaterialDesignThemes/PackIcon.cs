// Stand-in for MaterialDesignThemes.Wpf.PackIcon and PackIconKind (MaterialDesignThemes package, not served here):
// AccountDetailViewModel makes `new PackIcon { Kind = PackIconKind.FilePdfBoxOutline }` as the documents button's
// badge. Only the kind the client names is listed; drawing the icon's shape is the real package's work.
using System.Windows;
using System.Windows.Controls;

namespace MaterialDesignThemes.Wpf
{
    public enum PackIconKind
    {
        FilePdfBoxOutline
    }

    public class PackIcon : Control
    {
        public static readonly DependencyProperty KindProperty = DependencyProperty.Register(
            nameof(Kind), typeof(PackIconKind), typeof(PackIcon), new PropertyMetadata(default(PackIconKind)));

        public PackIconKind Kind
        {
            get => (PackIconKind)GetValue(KindProperty);
            set => SetValue(KindProperty, value);
        }
    }
}
