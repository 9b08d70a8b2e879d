using System.Windows.Controls;

namespace Dispatch.Views.Cities;

public partial class CitiesView : MaterialWindow
{
    public CitiesView()
    {
        InitializeComponent();
    }
}
