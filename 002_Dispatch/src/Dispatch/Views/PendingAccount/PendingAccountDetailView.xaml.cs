/*
 * Code-behind for a MaterialWindow whose constructor does nothing but call InitializeComponent,
 * which creates the controls declared in the matching XAML.
 */
using System.Windows;
using System.Windows.Controls;
using Microsoft.Extensions.DependencyInjection;
using MaterialDesignExtensions.Controls;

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
