/*
 * Code-behind for a MaterialWindow that only initializes its XAML components on construction.
 */
using MaterialDesignExtensions.Controls;

namespace Dispatch.Views.ELocate;

public partial class ELocateAddRangeView : MaterialWindow
{
    public ELocateAddRangeView()
    {
        InitializeComponent();
    }
}
