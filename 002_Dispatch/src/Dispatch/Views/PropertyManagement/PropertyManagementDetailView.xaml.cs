/*
 * Code-behind for a XAML view that builds its markup and then moves keyboard focus to the name
 * box.
 */
using Dispatch.ViewModels.PropertyManagement;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Input;

namespace Dispatch.Views.PropertyManagement
{
    /// <summary>
    /// Interaction logic for PropertyManagementDetailView.xaml
    /// </summary>
    public partial class PropertyManagementDetailView
    {
        public PropertyManagementDetailView()
        {
            InitializeComponent();
        }

        private void MaterialWindow_Loaded(object sender, RoutedEventArgs e)
        {
            // Keyboard focus only lands on a loaded, visible and enabled element, which
            // NameTextBox should be by the time the loaded handler runs.
            Keyboard.Focus(this.NameTextBox);
        }
    }
}
