/*
 * MaterialWindow code-behind whose constructor does nothing but load the XAML markup.
 */
using MaterialDesignExtensions.Controls;

namespace Dispatch.Views.User;

public partial class UserChangePasswordView : MaterialWindow
{
    public UserChangePasswordView()
    {
        InitializeComponent();
    }
}
