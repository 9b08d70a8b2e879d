/*
 * Window code-behind whose constructor just calls InitializeComponent to build the layout declared
 * in XAML.
 */
using System.Windows;
using System.Windows.Controls;
using MaterialDesignExtensions.Controls;

namespace Dispatch.Views.Admin
{
    public partial class LocalSettingsView : MaterialWindow
    {
        public LocalSettingsView()
        {
            InitializeComponent();
        }    
    }
}
