/*
 * Window code-behind that only builds its XAML content through InitializeComponent.
 */
using MaterialDesignExtensions.Controls;

namespace Dispatch.Views.Police
{
    public partial class FaxPoliceView : MaterialWindow
    {
        public FaxPoliceView()
        {
            InitializeComponent();
        }
    }
}
