using Dispatch.ViewModels.Help;
using System.Windows;

namespace Dispatch.Views.Help
{
    public partial class HelpDetailView : MaterialWindow
    {
        public HelpDetailView()
        {
            InitializeComponent();
        }
    }
}
