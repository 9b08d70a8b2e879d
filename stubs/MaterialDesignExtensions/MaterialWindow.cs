// Stand-in for MaterialDesignExtensions.Controls.MaterialWindow (MaterialDesignExtensions package, not served here):
// the root of every view (<mde:MaterialWindow x:Class="..."> with Title, Width, Height, SizeToContent,
// WindowStartupLocation, ResizeMode, Icon, Background, BorderThickness and Loaded, all a Window's own) and the base
// class of the views' code-behind. A plain Window; the material title bar is the real package's template.
using System.Windows;

namespace MaterialDesignExtensions.Controls
{
    public class MaterialWindow : Window
    {
    }
}
