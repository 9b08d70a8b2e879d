namespace Dispatch.Views.Account;

/// <summary>
/// Interaction logic for EmailAddressView.xaml
/// </summary>
public partial class EmailAddressView {
    public EmailAddressView() {
        // Builds the XAML tree; named elements remain null until this runs.
        InitializeComponent();
    }
}
