namespace Dispatch.Views.Account;

/// <summary>
/// Interaction logic for AccountsOnHoldView.xaml
/// </summary>
public partial class AccountsOnHoldView {
    public AccountsOnHoldView() {
        // Loads the markup; code touching named elements must come after this.
        InitializeComponent();
    }
}
