/*
 * Code-behind for the yards MaterialWindow; its constructor only loads the XAML-defined content
 * through InitializeComponent.
 */
using Dispatch.ViewModels;
using System.Windows;
using System.Windows.Controls;

namespace Dispatch.Views.Yard
{
    /// <summary>
    /// Interaction logic for YardsView.xaml
    /// </summary>
    public partial class YardsView : MaterialDesignExtensions.Controls.MaterialWindow
    {
        public YardsView()
        {
            InitializeComponent();
        }
    }
}
