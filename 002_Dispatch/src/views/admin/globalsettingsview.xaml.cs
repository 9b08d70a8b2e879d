using System.Windows;
using System.Windows.Controls;

namespace Dispatch.Views.Admin
{
    public partial class GlobalSettingsView : MaterialWindow
    {
        public GlobalSettingsView()
        {
            InitializeComponent();
        }
    }
}
