/*
 * Code-behind for a MaterialWindow that loads its XAML content and, when its Loaded handler runs,
 * moves keyboard focus to AccountTextBox so input starts there.
 */
using AutoCompleteTextBox.Editors;
using Dispatch.ViewModels;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Dispatch.Views.VisitorCalls
{
    /// <summary>
    /// Interaction logic for CallsByAccountView.xaml
    /// </summary>
    public partial class CallsByAccountView : MaterialDesignExtensions.Controls.MaterialWindow
    {
        public CallsByAccountView()
        {
            InitializeComponent();
        }

        private void MaterialWindow_Loaded(object sender, RoutedEventArgs e)
        {
            Keyboard.Focus(AccountTextBox);
        }
    }
}
