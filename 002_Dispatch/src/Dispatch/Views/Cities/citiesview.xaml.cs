/*
 * Plain MaterialWindow code-behind that only initializes its XAML-declared content.
 */
using System.Windows.Controls;
using MaterialDesignExtensions.Controls;

namespace Dispatch.Views.Cities;

public partial class CitiesView : MaterialWindow
{
    public CitiesView()
    {
        InitializeComponent();
    }
}
