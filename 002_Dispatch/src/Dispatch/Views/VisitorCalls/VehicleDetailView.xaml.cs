/*
 * Code-behind that builds the view from its XAML and puts keyboard focus in the make box once the
 * window loads.
 */
using System.Windows;
using System.Windows.Input;

namespace Dispatch.Views.VisitorCalls
{
    public partial class VehicleDetailView
    {
        public VehicleDetailView()
        {
            InitializeComponent();
        }
        
        private void MaterialWindow_Loaded(object sender, RoutedEventArgs e)
        {
            Keyboard.Focus(MakeTextBox);
        }
    }
}
