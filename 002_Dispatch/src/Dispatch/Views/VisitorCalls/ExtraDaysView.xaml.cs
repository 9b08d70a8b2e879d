namespace Dispatch.Views.VisitorCalls
{
    /// <summary>
    /// Interaction logic for ExtraDaysView.xaml
    /// </summary>
    public partial class ExtraDaysView
    {
        public ExtraDaysView()
        {
            // Builds the XAML content; code touching its elements must come after this.
            InitializeComponent();
        }
    }
}
