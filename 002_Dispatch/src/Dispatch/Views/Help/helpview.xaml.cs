using MaterialDesignExtensions.Controls;

namespace Dispatch.Views.Help
{
    /// <summary>
    /// Interaction logic for HelpView.xaml
    /// </summary>
    public partial class HelpView : MaterialWindow
    {
        public HelpView()
        {
            // Loads HelpView's XAML; named elements are unset until this call returns.
            InitializeComponent();
        }

    }
}
