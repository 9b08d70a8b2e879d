namespace Dispatch.Views.Account;

/// <summary>
/// Interaction logic for AccountWarningDetailView.xaml
/// </summary>
public partial class AccountWarningDetailView {
    public AccountWarningDetailView() {
        // Generated from the XAML; named controls exist only after this call.
        InitializeComponent();
    }
}
