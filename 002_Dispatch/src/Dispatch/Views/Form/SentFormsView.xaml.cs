using MaterialDesignExtensions.Controls;

namespace Dispatch.Views.Form
{
    /// <summary>
    /// Interaction logic for SentFormsView.xaml
    /// </summary>
    public partial class SentFormsView : MaterialWindow
    {
        public SentFormsView()
        {
            // InitializeComponent builds the window from XAML before anything uses its controls.
            InitializeComponent();
        }

    }
}
