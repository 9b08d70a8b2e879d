namespace Dispatch.Views.VisitorCalls
{
    /// <summary>
    /// Interaction logic for VisitorAddressView.xaml
    /// </summary>
    public partial class VisitorAddressView
    {
        public VisitorAddressView()
        {
            // Builds the XAML content; code using its elements must follow this call.
            InitializeComponent();
        }
    }
}
