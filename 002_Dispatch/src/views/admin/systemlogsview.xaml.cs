using System.Windows.Controls;

namespace Dispatch.Views.Admin;

public partial class SystemLogsView : MaterialWindow
{
    public SystemLogsView()
    {
        InitializeComponent();
    }
}
