/*
 * Code-behind for a MaterialWindow whose constructor simply loads its XAML layout.
 */
using MaterialDesignExtensions.Controls;

namespace Dispatch.Views.DoNotTow;

public partial class DoNotTowView : MaterialWindow
{
    public DoNotTowView()
    {
        InitializeComponent();
    }
}
