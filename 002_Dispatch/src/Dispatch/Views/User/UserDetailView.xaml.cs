/*
 * Window code-behind: the constructor only calls InitializeComponent for its XAML.
 */
using MaterialDesignExtensions.Controls;

namespace Dispatch.Views.User;

public partial class UserDetailView : MaterialWindow
{
    public UserDetailView()
    {
        InitializeComponent();
    }
}
