/*
 * Material-styled window whose code-behind only builds its XAML-defined content through
 * InitializeComponent.
 */
using Dispatch.ViewModels.Manager;
using System.Windows;
using MaterialDesignExtensions.Controls;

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
