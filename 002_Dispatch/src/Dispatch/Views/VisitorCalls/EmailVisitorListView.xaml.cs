/*
 * Code-behind that builds the view from its XAML and puts keyboard focus in the account box once
 * the window loads.
 */
using System.Windows;
using System.Windows.Input;
using Dispatch.ViewModels.VisitorCalls;

namespace Dispatch.Views.VisitorCalls
{
    /// <summary>
    /// Interaction logic for EmailVisitorListView.xaml
    /// </summary>
    public partial class EmailVisitorListView
    {
        public EmailVisitorListView()
        {
            InitializeComponent();
        }

        private void MaterialWindow_Loaded(object sender, RoutedEventArgs e)
        {
            // Focus is set on load because a control that is not yet shown cannot take keyboard
            // focus.
            Keyboard.Focus(AccountTextBox);
        }
    }
}
