/*
 * Code-behind for a XAML view whose constructor only builds the content declared in its markup.
 */
using Dispatch.ViewModels.PropertyManagement;

namespace Dispatch.Views.PropertyManagement
{
    /// <summary>
    /// Interaction logic for PropertyManagementView.xaml
    /// </summary>
    public partial class PropertyManagementView
    {
        public PropertyManagementView()
        {
            InitializeComponent();
        }
    }
}
