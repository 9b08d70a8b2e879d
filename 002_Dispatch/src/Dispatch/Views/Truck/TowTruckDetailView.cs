
namespace Dispatch.Views.Truck;

public partial class TowTruckDetailView : MaterialWindow
{
    public TowTruckDetailView()
    {
        InitializeComponent();
    }
}
