using System.Windows;

namespace Dispatch.Views.Testing;

public partial class VisitorTestingView : MaterialWindow
{
    public VisitorTestingView()
    {
        InitializeComponent();
    }
}
