/*
 * Code-behind for a MaterialWindow that only builds its XAML-defined layout when constructed.
 */
using MaterialDesignExtensions.Controls;

namespace Dispatch.Views.DoNotTow;

public partial class AddToDoNotTowView : MaterialWindow
{
    public AddToDoNotTowView()
    {
        InitializeComponent();
    }
}
