/*
 * Code-behind for a MaterialWindow whose constructor only loads its XAML-defined layout.
 */
using MaterialDesignExtensions.Controls;

namespace Dispatch.Views.User;

public partial class UsersView : MaterialWindow
{
    public UsersView()
    {
        InitializeComponent();
    }
}
