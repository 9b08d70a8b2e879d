using Dispatch.ViewModels.Reports;

namespace Dispatch.Views.Reports
{
    /// <summary>
    /// Interaction logic for IccAnnualView.xaml
    /// </summary>
    public partial class IccAnnualView
    {
        public IccAnnualView()
        {
            // Builds the view from XAML; named elements exist only afterwards.
            InitializeComponent();
        }
    }
}
