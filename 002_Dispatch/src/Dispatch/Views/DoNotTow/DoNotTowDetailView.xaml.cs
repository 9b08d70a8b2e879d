/*
 * Code-behind for a MaterialWindow that only initializes its XAML components on construction.
 */
using MaterialDesignExtensions.Controls;

namespace Dispatch.Views.DoNotTow;

public partial class DoNotTowDetailView : MaterialWindow
{
    public DoNotTowDetailView()
    {
        InitializeComponent();
    }
}
