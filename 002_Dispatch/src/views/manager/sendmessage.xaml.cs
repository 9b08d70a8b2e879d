using Dispatch.ViewModels.Manager;
using MaterialDesignExtensions.Controls;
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
