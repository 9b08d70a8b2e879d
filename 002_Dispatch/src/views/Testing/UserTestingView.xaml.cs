using System.Windows;

namespace Dispatch.Views.Testing;

public partial class UserTestingView : MaterialWindow
{
    public UserTestingView()
    {
        InitializeComponent();
    }
}
