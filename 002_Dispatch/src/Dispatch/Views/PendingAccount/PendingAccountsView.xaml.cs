using System.Windows;
using System.Windows.Controls;
using Microsoft.Extensions.DependencyInjection;

namespace Dispatch.Views.PendingAccount
{
    public partial class PendingAccountsView : MaterialWindow
    {
        public PendingAccountsView()
        {
            InitializeComponent();
        }
    }
}
