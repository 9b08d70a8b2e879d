/*
 * Code-behind for a MaterialWindow that only initializes its XAML components on construction.
 */
using MaterialDesignExtensions.Controls;

namespace Dispatch.Views.EmailLog;

public partial class EmailLogDetailView : MaterialWindow
{
    public EmailLogDetailView()
    {
        InitializeComponent();
    }
}
