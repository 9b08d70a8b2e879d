/*
 * Material-styled window whose code-behind only loads its XAML layout.
 */
using MaterialDesignExtensions.Controls;

namespace Dispatch.Views.Form;

public partial class FormsView : MaterialWindow
{
    public FormsView()
    {
        InitializeComponent();
    }
}
