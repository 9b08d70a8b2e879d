using Dispatch.ViewModels.Reports;

namespace Dispatch.Views.Reports
{
    /// <summary>
    /// Interaction logic for TowsByAccountView.xaml
    /// </summary>
    public partial class TowsByAccountView
    {
        public TowsByAccountView()
        {
            // Loads the markup; named controls are unusable before this call.
            InitializeComponent();
        }
    }
}
