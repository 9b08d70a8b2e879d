namespace Dispatch.Views.VisitorCalls
{
    /// <summary>
    /// Interaction logic for NewResidentNameView.xaml
    /// </summary>
    public partial class NewResidentNameView
    {
        public NewResidentNameView()
        {
            // Creates the XAML-defined content; anything using named elements must follow.
            InitializeComponent();
        }
    }
}
