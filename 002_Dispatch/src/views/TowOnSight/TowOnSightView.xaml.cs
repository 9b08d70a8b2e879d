using System.Windows;

namespace Dispatch.Views.TowOnSight;

public partial class TowOnSightView : MaterialWindow
{
    public TowOnSightView()
    {
        InitializeComponent();
    }
}
