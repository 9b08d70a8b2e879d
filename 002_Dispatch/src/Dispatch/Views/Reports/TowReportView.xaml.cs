using Dispatch.ViewModels.Reports;
using System.Windows.Controls;

namespace Dispatch.Views.Reports
{
    /// <summary>
    /// Interaction logic for TowReportView.xaml
    /// </summary>
    public partial class TowReportView
    {
        public TowReportView()
        {
            // Creates the XAML element tree; later setup must follow this call.
            InitializeComponent();
        }
    }
}
