/*
 * Window code-behind whose constructor just builds the XAML-declared content through
 * InitializeComponent.
 */
using MaterialDesignExtensions.Controls;

namespace Dispatch.Views.MissingAddress
{
    public partial class MissingAddressesView : MaterialWindow
    {
        public MissingAddressesView()
        {
            InitializeComponent();
        }
    }
}
