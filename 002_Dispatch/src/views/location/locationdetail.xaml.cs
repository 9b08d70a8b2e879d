using Dispatch.ViewModels.Location;

namespace Dispatch.Views.Location
{
    public partial class LocationDetailView : MaterialWindow
    {
        public LocationDetailView()
        {
            InitializeComponent();
        }
    }
}
