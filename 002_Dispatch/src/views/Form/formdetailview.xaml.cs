using Dispatch.ViewModels.Form;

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
