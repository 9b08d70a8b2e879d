using Dispatch.ViewModels.Location;

namespace Dispatch.Views.Location
{
    public partial class LocationsView : MaterialWindow
    {
        public LocationsView()
        {
            InitializeComponent();
        }
    }
}
