/*
 * Window code-behind; its constructor only builds the markup-declared controls.
 */
using MaterialDesignExtensions.Controls;

namespace Dispatch.Views.TowRequest;

public partial class TowRequestDetailView : MaterialWindow
{
    public TowRequestDetailView()
    {
        InitializeComponent();
    }
}
