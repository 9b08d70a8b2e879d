using Dispatch.ViewModels.ExtendedStay;

namespace Dispatch.Views.ExtendedStay
{
    public partial class ExtendedStayDetailView : MaterialWindow
    {
        public ExtendedStayDetailView()
        {
            InitializeComponent();
        }

    }
}
