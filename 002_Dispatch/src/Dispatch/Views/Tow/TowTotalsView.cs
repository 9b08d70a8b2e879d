/*
 * Code-behind for a MaterialWindow whose constructor only loads its XAML-defined layout.
 */
using MaterialDesignExtensions.Controls;

namespace Dispatch.Views.Tow;

public partial class TowTotalsView : MaterialWindow
{
    public TowTotalsView()
    {
        InitializeComponent();
    }
}
