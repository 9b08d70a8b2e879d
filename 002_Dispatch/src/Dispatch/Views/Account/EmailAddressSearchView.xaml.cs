namespace Dispatch.Views.Account;

/// <summary>
/// Interaction logic for EmailAddressSearchView.xaml
/// </summary>
public partial class EmailAddressSearchView {
    public EmailAddressSearchView() {
        // Loads the markup; named controls cannot be used before this call.
        InitializeComponent();
    }
}
