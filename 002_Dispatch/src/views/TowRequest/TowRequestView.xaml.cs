using System.Windows;

namespace Dispatch.Views.TowRequest;

public partial class TowRequestView : MaterialWindow
{
    public TowRequestView()
    {
        InitializeComponent();
    }
}
