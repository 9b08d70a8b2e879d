using System.Windows;

namespace Dispatch.Views.TowRequest;

public partial class RequestDoNotTowView : MaterialWindow
{
    public RequestDoNotTowView()
    {
        InitializeComponent();
    }
}
