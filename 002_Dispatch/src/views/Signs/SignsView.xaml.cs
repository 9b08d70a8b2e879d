using System.Windows;

namespace Dispatch.Views.Signs;

public partial class SignsView : MaterialWindow
{
    public SignsView()
    {
        InitializeComponent();
    }
}
