using System.Windows;
using System.Windows.Controls;
using Microsoft.Extensions.DependencyInjection;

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
