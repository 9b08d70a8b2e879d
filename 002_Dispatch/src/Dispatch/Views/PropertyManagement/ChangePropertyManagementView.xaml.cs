/*
 * Code-behind for a XAML view that adds no behaviour beyond building the content its markup
 * declares.
 */
using Dispatch.ViewModels.PropertyManagement;
using System.Windows.Controls;

namespace Dispatch.Views.PropertyManagement
{
    /// <summary>
    /// Interaction logic for ChangePropertyManagementView.xaml
    /// </summary>
    public partial class ChangePropertyManagementView
    {
        public ChangePropertyManagementView()
        {
            InitializeComponent();
        }
    }
}
