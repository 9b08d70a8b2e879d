/*
 * Code-behind for a MaterialWindow whose constructor just loads the XAML layout.
 */
using MaterialDesignExtensions.Controls;

namespace Dispatch.Views.DoNotTowSearch;

public partial class DoNotTowSearchView : MaterialWindow
{
    public DoNotTowSearchView()
    {
        InitializeComponent();
    }
}
