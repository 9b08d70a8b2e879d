using System.Windows;
using System.Windows.Controls;
using Microsoft.Extensions.DependencyInjection;

namespace Dispatch.Views.Phone
{
    public partial class PhoneListView : MaterialWindow
    {
        public PhoneListView()
        {
            InitializeComponent();
        }
    }
}
