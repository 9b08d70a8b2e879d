namespace Dispatch.Views.Account;

/// <summary>
/// Interaction logic for AccountDetailView.xaml
/// </summary>
public partial class AccountDetailView {
    public AccountDetailView() {
        // Loads the XAML markup; named elements stay null until this runs.
        InitializeComponent();
    }
}
