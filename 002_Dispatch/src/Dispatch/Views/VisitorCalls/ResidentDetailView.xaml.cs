/*
 * Code-behind that builds the view from its XAML and focuses the account box when the window
 * loads.
 */
using System.Windows;
using System.Windows.Input;

namespace Dispatch.Views.VisitorCalls
{
    /// <summary>
    /// Interaction logic for ResidentDetailView.xaml
    /// </summary>
    public partial class ResidentDetailView
    {
        public ResidentDetailView()
        {
            // This creates named controls such as AccountTextBox, which the Loaded handler then
            // uses.
            InitializeComponent();
        }
        
        private void MaterialWindow_Loaded(object sender, RoutedEventArgs e)
        {
            Keyboard.Focus(AccountTextBox);
        }
    }
}
