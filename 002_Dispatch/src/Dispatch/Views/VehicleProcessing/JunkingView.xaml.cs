/*
 * Only loads this MaterialWindow's XAML; the window has no code of its own.
 */
using MaterialDesignExtensions.Controls;

namespace Dispatch.Views.VehicleProcessing
{
    public partial class JunkingView : MaterialWindow
    {
        public JunkingView()
        {
            InitializeComponent();
        }
    }
}
