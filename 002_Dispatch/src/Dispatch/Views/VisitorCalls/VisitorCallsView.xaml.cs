namespace Dispatch.Views.VisitorCalls
{
    /// <summary>
    /// Interaction logic for VisitorCallsView.xaml
    /// </summary>
    public partial class VisitorCallsView
    {
        public VisitorCallsView()
        {
            // Builds the XAML content before any code can reach its elements.
            InitializeComponent();
        }
    }
}
