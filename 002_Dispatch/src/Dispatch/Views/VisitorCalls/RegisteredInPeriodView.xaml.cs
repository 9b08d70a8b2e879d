namespace Dispatch.Views.VisitorCalls
{
    /// <summary>
    /// Interaction logic for RegisteredInPeriodView.xaml
    /// </summary>
    public partial class RegisteredInPeriodView
    {
        public RegisteredInPeriodView()
        {
            // Builds the XAML content before any code can reach its elements.
            InitializeComponent();
        }
    }
}
