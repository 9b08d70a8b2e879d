using Dispatch.ViewModels.Reports;

namespace Dispatch.Views.Reports
{
    /// <summary>
    /// Interaction logic for ShiftReportView.xaml
    /// </summary>
    public partial class ShiftReportView
    {
        public ShiftReportView()
        {
            // Loads the markup-defined controls before the view can be shown.
            InitializeComponent();
        }
    }
}
