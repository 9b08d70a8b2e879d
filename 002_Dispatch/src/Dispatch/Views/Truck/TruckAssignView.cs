/*
 * Code-behind for a MaterialWindow whose constructor only loads its XAML-defined layout.
 */
using MaterialDesignExtensions.Controls;

namespace Dispatch.Views.Truck;

public partial class TruckAssignView : MaterialWindow
{
    public TruckAssignView()
    {
        InitializeComponent();
    }
}
