/*
 * Code-behind for a MaterialWindow whose constructor only builds its XAML-defined user interface
 * through InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;
using Microsoft.Extensions.DependencyInjection;
using MaterialDesignExtensions.Controls;

namespace Dispatch.Views.ParkingRule
{
    public partial class SetAllTimesView : MaterialWindow
    {
        public SetAllTimesView()
        {
            InitializeComponent();
        }
    }
}
