using System.Windows;
using System.Windows.Controls;
using Microsoft.Extensions.DependencyInjection;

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
