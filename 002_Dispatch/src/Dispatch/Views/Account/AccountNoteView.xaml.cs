namespace Dispatch.Views.Account;

/// <summary>
/// Interaction logic for AccountNoteView.xaml
/// </summary>
public partial class AccountNoteView {
    public AccountNoteView() {
        // Builds the tree declared in XAML; keep this first in the constructor.
        InitializeComponent();
    }
}
