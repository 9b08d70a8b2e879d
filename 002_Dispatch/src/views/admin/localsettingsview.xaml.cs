using System.Windows;
using System.Windows.Controls;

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
