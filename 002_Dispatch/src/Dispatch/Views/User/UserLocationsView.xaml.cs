/*
 * A MaterialWindow; all its content comes from XAML loaded by InitializeComponent.
 */
using MaterialDesignExtensions.Controls;

namespace Dispatch.Views.User;

public partial class UserLocationsView : MaterialWindow
{
    public UserLocationsView()
    {
        InitializeComponent();
    }
}
