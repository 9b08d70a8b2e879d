using Dispatch.ViewModels.Manager;
using System.Windows;

namespace Dispatch.Views.Manager
{
    public partial class SendMessageView : MaterialWindow
    {
        public SendMessageView()
        {
            InitializeComponent();
        }
    }
}
