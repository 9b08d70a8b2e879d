using System.Windows.Controls;

namespace Dispatch.Views.Document;

public partial class AccountDocumentLogView : MaterialWindow
{
    public AccountDocumentLogView()
    {
        InitializeComponent();
    }
}
