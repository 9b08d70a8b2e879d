using System.Windows;
using System.Windows.Controls;
using Microsoft.Extensions.DependencyInjection;

namespace Dispatch.Views.PendingAccount
{
    public partial class PendingAccountDetailView : MaterialWindow
    {
        public PendingAccountDetailView()
        {
            InitializeComponent();
        }
    }
}
