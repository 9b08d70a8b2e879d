/*
 * Code-behind of a MaterialWindow; its constructor only loads the window's XAML.
 */
using MaterialDesignExtensions.Controls;

namespace Dispatch.Views.User;

public partial class EmployeesView : MaterialWindow
{
    public EmployeesView()
    {
        InitializeComponent();
    }
}
