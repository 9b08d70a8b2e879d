using System.Windows;
using System.Windows.Controls;

namespace Dispatch.Views
{
    /// <summary>
    /// Interaction logic for ConfirmationDialogView.xaml
    /// </summary>
    public partial class ConfirmationDialogView : MaterialWindow
    {
        public ConfirmationDialogView()
        {
            InitializeComponent();
        }
    }
}
