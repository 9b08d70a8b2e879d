/*
 * Material-styled window whose code-behind only builds its XAML-defined content through
 * InitializeComponent.
 */
using Dispatch.ViewModels.ExtendedStay;
using MaterialDesignExtensions.Controls;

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
