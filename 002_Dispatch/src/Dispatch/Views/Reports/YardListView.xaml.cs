using Dispatch.ViewModels.Reports;

namespace Dispatch.Views.Reports
{
    /// <summary>
    /// Interaction logic for YardListView.xaml
    /// </summary>
    public partial class YardListView
    {
        public YardListView()
        {
            // Creates the controls from markup; keep this as the first step.
            InitializeComponent();
        }
    }
}
