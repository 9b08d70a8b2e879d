using System.Windows;

namespace Dispatch.Views.TowOnSight;

public partial class TowOnSightDetailView : MaterialWindow
{
    public TowOnSightDetailView()
    {
        InitializeComponent();
    }
}
