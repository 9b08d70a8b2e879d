/*
 * MaterialWindow code-behind with a single constructor that loads the window's XAML layout through
 * InitializeComponent and nothing else.
 */
using System.Windows;
using System.Windows.Controls;
using Microsoft.Extensions.DependencyInjection;
using MaterialDesignExtensions.Controls;

namespace Dispatch.Views.Passes
{
    public partial class PassDetailView : MaterialWindow
    {
        public PassDetailView()
        {
            InitializeComponent();
        }
    }
}
