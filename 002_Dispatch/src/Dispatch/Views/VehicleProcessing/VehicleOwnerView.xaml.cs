/*
 * Code-behind of a MaterialWindow whose constructor only loads its XAML-defined content.
 */
using MaterialDesignExtensions.Controls;

namespace Dispatch.Views.VehicleProcessing
{
    public partial class VehicleOwnerView : MaterialWindow
    {
        public VehicleOwnerView()
        {
            InitializeComponent();
        }
    }
}
