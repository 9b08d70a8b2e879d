/*
 * Material-styled window whose code-behind only loads its XAML layout.
 */
using MaterialDesignExtensions.Controls;

namespace Dispatch.Views.Form;

public partial class SendFormView : MaterialWindow
{
    public SendFormView()
    {
        InitializeComponent();
    }
}
