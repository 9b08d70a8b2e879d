/*
 * Code-behind for a XAML report view; its constructor only builds the markup's content.
 */
using Dispatch.ViewModels.Reports;
using System.Windows.Controls;

namespace Dispatch.Views.Reports
{
    /// <summary>
    /// Interaction logic for AccountsReportView.xaml
    /// </summary>
    public partial class AccountsReportView
    {
        public AccountsReportView()
        {
            InitializeComponent();
        }
    }
}
