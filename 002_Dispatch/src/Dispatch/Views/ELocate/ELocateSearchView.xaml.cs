/*
 * Code-behind for a MaterialWindow whose constructor just loads the XAML layout.
 */
using MaterialDesignExtensions.Controls;

namespace Dispatch.Views.ELocate;

public partial class ELocateSearchView : MaterialWindow
{
    public ELocateSearchView()
    {
        InitializeComponent();
    }
}
