/*
 * Code-behind for a MaterialWindow whose constructor only loads its XAML-defined layout.
 */
using MaterialDesignExtensions.Controls;

namespace Dispatch.Views.User;

public partial class UserThemeView : MaterialWindow
{
    public UserThemeView()
    {
        InitializeComponent();
    }
}
