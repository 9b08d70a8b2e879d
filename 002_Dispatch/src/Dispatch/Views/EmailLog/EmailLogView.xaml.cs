/*
 * Code-behind for a MaterialWindow whose constructor simply loads its XAML layout.
 */
using MaterialDesignExtensions.Controls;

namespace Dispatch.Views.EmailLog;
public partial class EmailLogView : MaterialWindow
{
    public EmailLogView()
    {
        InitializeComponent();
    }
}
