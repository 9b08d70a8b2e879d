/*
 * Code-behind for a MaterialWindow that only builds its XAML-defined layout when constructed.
 */
using MaterialDesignExtensions.Controls;

namespace Dispatch.Views.ELocate;

public partial class ELocateFillView : MaterialWindow
{
    public ELocateFillView()
    {
        InitializeComponent();
    }
}
