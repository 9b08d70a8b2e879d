/*
 * Code-behind for the yard detail MaterialWindow; the constructor only loads the XAML-defined
 * content through InitializeComponent and adds no logic.
 */
using Dispatch.ViewModels;
using Dispatch.ViewModels.Yard;
using System.Windows;
using System.Windows.Controls;

namespace Dispatch.Views.Yard
{
    /// <summary>
    /// Interaction logic for YardDetailView.xaml
    /// </summary>
    public partial class YardDetailView : MaterialDesignExtensions.Controls.MaterialWindow
    {
        public YardDetailView()
        {
            InitializeComponent();
        }
    }
}
