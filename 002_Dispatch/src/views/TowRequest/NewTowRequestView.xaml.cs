using System.Windows;

namespace Dispatch.Views.TowRequest;

public partial class NewTowRequestView : MaterialWindow
{
    public NewTowRequestView()
    {
        InitializeComponent();
    }
}
