using System.Windows;
using System.Windows.Controls;
using Microsoft.Extensions.DependencyInjection;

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
