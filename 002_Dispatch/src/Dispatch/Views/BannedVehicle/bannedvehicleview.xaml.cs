/*
 * Window code-behind that builds its XAML layout and moves keyboard focus to MakeTextBox.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using MaterialDesignExtensions.Controls;

namespace Dispatch.Views.BannedVehicle;

public partial class BannedVehicleView : MaterialWindow
{
    public BannedVehicleView()
    {
        InitializeComponent();
    }
    private void StackPanel_Loaded(object sender, RoutedEventArgs e)
    {
        // Focus is set on Loaded, after the controls are in the visual tree; the element
        // Keyboard.Focus returns is discarded.
        _ = Keyboard.Focus(MakeTextBox);
    }
}
