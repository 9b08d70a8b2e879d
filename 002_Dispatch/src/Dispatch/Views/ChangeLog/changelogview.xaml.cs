/*
 * Constructor-only window class deriving from MaterialWindow, so any behavior beyond the XAML
 * layout comes from outside this class.
 */
using System.Windows;
using System.Windows.Controls;
using MaterialDesignExtensions.Controls;

namespace Dispatch.Views.ChangeLog
{
    /// <summary>
    /// Interaction logic for ChangeLogView.xaml
    /// </summary>
    public partial class ChangeLogView : MaterialWindow
    {
        public ChangeLogView()
        {
            InitializeComponent();
        }
    }
}
