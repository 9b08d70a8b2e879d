namespace Dispatch.Views.Account;

/// <summary>
/// Interaction logic for AccountsWithVisitorsView.xaml
/// </summary>
public partial class AccountsWithVisitorsView {
    public AccountsWithVisitorsView() {
        // Loads the XAML; named elements are null until this call returns.
        InitializeComponent();
    }
}
