namespace Dispatch.Views.Account;

/// <summary>
/// Interaction logic for AuthorizedCallerDetailView.xaml
/// </summary>
public partial class AuthorizedCallerDetailView {
    public AuthorizedCallerDetailView() {
        // Builds the declared element tree; keep any further setup after this.
        InitializeComponent();
    }
}
