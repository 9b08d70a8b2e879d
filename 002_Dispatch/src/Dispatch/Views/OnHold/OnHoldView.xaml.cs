/*
 * Code-behind for a MaterialWindow with no logic beyond loading its XAML markup in the constructor
 * through InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;
using Microsoft.Extensions.DependencyInjection;
using MaterialDesignExtensions.Controls;

namespace Dispatch.Views.OnHold
{
    public partial class OnHoldView : MaterialWindow
    {
        public OnHoldView()
        {
            InitializeComponent();
        }
    }
}
