/*
 * Window code-behind with a single constructor that loads its XAML layout.
 */
using System.Windows.Controls;
using MaterialDesignExtensions.Controls;

namespace Dispatch.Views.Document;

public partial class AccountDocumentLogView : MaterialWindow
{
    public AccountDocumentLogView()
    {
        InitializeComponent();
    }
}
