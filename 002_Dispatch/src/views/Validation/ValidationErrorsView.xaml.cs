using MaterialDesignExtensions.Controls;

namespace Dispatch.Views.Validation
{
    /// <summary>
    /// Interaction logic for ValidationErrorsView.xaml
    /// </summary>
    public partial class ValidationErrorsView : MaterialWindow
    {
        public ValidationErrorsView()
        {
            InitializeComponent();
        }
    }
}
