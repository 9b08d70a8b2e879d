/*
 * MaterialWindow code-behind whose constructor just loads its XAML layout through
 * InitializeComponent.
 */
using MaterialDesignExtensions.Controls;

namespace Dispatch.Views.Police
{
    public partial class PoliceDeptsView : MaterialWindow
    {
        public PoliceDeptsView()
        {
            InitializeComponent();
        }
    }
}
