namespace Dispatch.Views.VisitorCalls
{
    /// <summary>
    /// Interaction logic for MultiNightSelectorView.xaml
    /// </summary>
    public partial class MultiNightSelectorView
    {
        public MultiNightSelectorView()
        {
            // Builds the XAML content; code using its elements must follow this call.
            InitializeComponent();
        }
    }
}
