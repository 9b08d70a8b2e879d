using MaterialDesignExtensions.Controls;

namespace Dispatch.Views.Message
{
    /// <summary>
    /// Interaction logic for MessageDetailView.xaml
    /// </summary>
    public partial class MessageDetailView : MaterialWindow
    {
        /// <summary>
        /// InitializeComponent builds this window's content from its XAML definition.
        /// </summary>
        public MessageDetailView()
        {
            InitializeComponent();
        }
    }
}
