using Dispatch.ViewModels.Reports;

namespace Dispatch.Views.Reports
{
    /// <summary>
    /// Interaction logic for BatchTowPdfView.xaml
    /// </summary>
    public partial class BatchTowPdfView
    {
        public BatchTowPdfView()
        {
            // Loads the markup; named controls are null until this returns.
            InitializeComponent();
        }
    }
}
