/*
 * Material-styled window whose code-behind does nothing beyond loading its XAML layout.
 */
using Dispatch.ViewModels.Location;
using MaterialDesignExtensions.Controls;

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
