/*
 * Code-behind for a Material Design window that builds its markup-declared controls.
 */
using System.Windows.Input;
using MaterialDesignExtensions.Controls;

namespace Dispatch.Views.Signs;

public partial class SignDetailView : MaterialWindow
{
    public SignDetailView()
    {
        InitializeComponent();
    }

    private void MaterialWindow_Loaded(object sender, System.Windows.RoutedEventArgs e)
    {
        // Puts the typing cursor in the account box, so input needs no click first.
        Keyboard.Focus(AccountTextBox);
    }
}
