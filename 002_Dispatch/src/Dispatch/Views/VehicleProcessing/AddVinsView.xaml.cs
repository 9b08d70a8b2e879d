/*
 * A MaterialWindow code-behind with no logic beyond loading its XAML content.
 */
using MaterialDesignExtensions.Controls;

namespace Dispatch.Views.VehicleProcessing
{
    public partial class AddVinsView : MaterialWindow
    {
        public AddVinsView()
        {
            InitializeComponent();
        }
    }
}
