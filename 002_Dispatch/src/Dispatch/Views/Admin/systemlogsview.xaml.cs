/*
 * MaterialWindow code-behind with no logic beyond loading its XAML markup.
 */
using System.Windows.Controls;
using MaterialDesignExtensions.Controls;

namespace Dispatch.Views.Admin;

public partial class SystemLogsView : MaterialWindow
{
    public SystemLogsView()
    {
        InitializeComponent();
    }
}
