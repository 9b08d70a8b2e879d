using System.Windows;
using System.Windows.Controls;
using Microsoft.Extensions.DependencyInjection;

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
