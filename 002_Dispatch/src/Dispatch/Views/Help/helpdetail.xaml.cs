/*
 * Material-styled window whose code-behind only builds its XAML-defined content through
 * InitializeComponent.
 */
using Dispatch.ViewModels.Help;
using System.Windows;
using MaterialDesignExtensions.Controls;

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
