/*
 * Code-behind for the validation errors window; its constructor only loads the XAML.
 */
using MaterialDesignExtensions.Controls;

namespace Dispatch.Views.Validation
{
    public partial class ValidationErrorsView : MaterialWindow
    {
        public ValidationErrorsView()
        {
            InitializeComponent();
        }
    }
}
