/*
 * Code-behind that only loads this MaterialWindow's XAML through InitializeComponent.
 */
using MaterialDesignExtensions.Controls;

namespace Dispatch.Views.User;

public partial class UserLoginView : MaterialWindow
{
    public UserLoginView()
    {
        InitializeComponent();
    }
}
