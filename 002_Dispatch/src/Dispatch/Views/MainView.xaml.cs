/*
 * Code-behind for the main MaterialWindow; its constructor only loads the XAML-defined content
 * through InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;
using static System.Net.Mime.MediaTypeNames;

namespace Dispatch.Views
{
    /// <summary>
    /// Interaction logic for MainView.xaml
    /// </summary>
    public partial class MainView : MaterialDesignExtensions.Controls.MaterialWindow
    {
        public MainView()
        {
            InitializeComponent();
        }
    }
}
