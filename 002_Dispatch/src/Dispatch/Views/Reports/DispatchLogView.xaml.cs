using Dispatch.ViewModels.Reports;

namespace Dispatch.Views.Reports
{
    /// <summary>
    /// Interaction logic for DispatchLogView.xaml
    /// </summary>
    public partial class DispatchLogView
    {
        public DispatchLogView()
        {
            // Creates the log view's XAML controls; keep other code after this.
            InitializeComponent();
        }
    }
}
