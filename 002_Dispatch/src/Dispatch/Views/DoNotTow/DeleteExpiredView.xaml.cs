/*
 * Code-behind for a MaterialWindow whose constructor just loads the XAML layout.
 */
using MaterialDesignExtensions.Controls;

namespace Dispatch.Views.DoNotTow;

public partial class DeleteExpiredView : MaterialWindow
{
    public DeleteExpiredView()
    {
        InitializeComponent();
    }
}
