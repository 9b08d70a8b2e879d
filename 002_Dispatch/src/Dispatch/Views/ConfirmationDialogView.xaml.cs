/*
 * Code-behind for a MaterialWindow confirmation dialog; the constructor only loads the
 * XAML-defined content through InitializeComponent, with no other logic.
 */
using System.Windows;
using System.Windows.Controls;
using MaterialDesignExtensions.Controls;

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
