/*
 * MaterialWindow code-behind that only loads its XAML content through InitializeComponent.
 */
using MaterialDesignExtensions.Controls;

namespace Dispatch.Views.OnProperty
{
    public partial class OnPropertiesView : MaterialWindow
    {
        public OnPropertiesView()
        {
            InitializeComponent();   
        }
    }
}
