/*
 * Material-styled window whose code-behind does nothing beyond loading its XAML-defined content.
 */
using Dispatch.ViewModels.Form;
using MaterialDesignExtensions.Controls;

namespace Dispatch.Views.Form
{
    public partial class FormDetailView : MaterialWindow
    {
        public FormDetailView()
        {
            InitializeComponent();
        }
    }
}
