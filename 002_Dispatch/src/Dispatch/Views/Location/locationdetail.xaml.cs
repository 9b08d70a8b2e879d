/*
 * Material-styled window whose code-behind only builds its XAML-defined content through
 * InitializeComponent.
 */
using Dispatch.ViewModels.Location;
using MaterialDesignExtensions.Controls;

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
