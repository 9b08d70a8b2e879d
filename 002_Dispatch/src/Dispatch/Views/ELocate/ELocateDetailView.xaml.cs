/*
 * Code-behind for a MaterialWindow whose constructor simply loads its XAML layout.
 */
using MaterialDesignExtensions.Controls;

namespace Dispatch.Views.ELocate;

public partial class ELocateDetailView : MaterialWindow
{
    public ELocateDetailView()
    {
        InitializeComponent();
    }
}
