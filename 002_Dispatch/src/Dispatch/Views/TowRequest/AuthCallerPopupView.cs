/*
 * Code-behind for a MaterialWindow whose constructor only loads its XAML-defined layout.
 */
using MaterialDesignExtensions.Controls;

namespace Dispatch.Views.TowRequest;

public partial class AuthCallerPopupView : MaterialWindow
{
    public AuthCallerPopupView()
    {
        InitializeComponent();
    }
}
