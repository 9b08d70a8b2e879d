using System.Windows;
using System.Windows.Controls;
using Microsoft.Extensions.DependencyInjection;

namespace Dispatch.Views.Passes
{
    public partial class PassView : MaterialWindow
    {
        public PassView()
        {
            InitializeComponent();
        }
    }
}
