/*
 * A MaterialWindow with no code-behind logic beyond InitializeComponent loading the XAML.
 */
using MaterialDesignExtensions.Controls;

namespace Dispatch.Views.VisitorCalls
{
    public partial class VisitorVehiclesView : MaterialWindow
    {
        public VisitorVehiclesView()
        {
            InitializeComponent();
        }
    }
}
