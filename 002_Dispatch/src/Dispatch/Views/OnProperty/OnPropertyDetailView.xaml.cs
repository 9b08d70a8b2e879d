/*
 * Partial MaterialWindow class whose constructor does nothing but call InitializeComponent, which
 * builds the controls declared in the paired XAML.
 */
using System.Windows;
using System.Windows.Controls;
using Microsoft.Extensions.DependencyInjection;
using MaterialDesignExtensions.Controls;

namespace Dispatch.Views.OnProperty
{
    public partial class OnPropertyDetailView : MaterialWindow
    {
        public OnPropertyDetailView()
        {
            InitializeComponent();
        }
    }
}
