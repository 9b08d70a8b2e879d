/*
 * MaterialWindow code-behind; the constructor's single call loads the window from its XAML.
 */
using MaterialDesignExtensions.Controls;

namespace Dispatch.Views.VehicleProcessing
{
    public partial class VehicleProcessingView : MaterialWindow
    {
        public VehicleProcessingView()
        {
            InitializeComponent();
        }
    }
}
