namespace Dispatch.Views.VisitorCalls
{
    /// <summary>
    /// Interaction logic for ResidentSearchView.xaml
    /// </summary>
    public partial class ResidentSearchView
    {
        public ResidentSearchView()
        {
            // Builds the XAML content; code using its elements must come after this.
            InitializeComponent();
        }
    }
}
