/*
 * Code-behind for a XAML report view with no logic beyond building its markup.
 */
using Dispatch.ViewModels.Reports;
using System.Windows.Controls;

namespace Dispatch.Views.Reports
{
    /// <summary>
    /// Interaction logic for TowsByDriverView.xaml
    /// </summary>
    public partial class TowsByDriverView
    {
        public TowsByDriverView()
        {
            InitializeComponent();
        }
    }
}
