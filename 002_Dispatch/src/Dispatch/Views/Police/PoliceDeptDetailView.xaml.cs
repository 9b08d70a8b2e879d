/*
 * Code-behind for a MaterialWindow whose constructor does nothing but call InitializeComponent to
 * build the layout declared in its paired XAML.
 */
using System.Windows;
using System.Windows.Controls;
using Microsoft.Extensions.DependencyInjection;
using MaterialDesignExtensions.Controls;

namespace Dispatch.Views.Police
{
    public partial class PoliceDeptDetailView : MaterialWindow
    {
        public PoliceDeptDetailView()
        {
            InitializeComponent();
        }
    }
}
