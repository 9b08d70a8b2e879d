using System.Windows;
using System.Windows.Controls;
using Microsoft.Extensions.DependencyInjection;

namespace Dispatch.Views.Manager
{
    public partial class DeletedRecordsView : MaterialWindow
    {
        public DeletedRecordsView()
        {
            InitializeComponent();
        }
    }
}
