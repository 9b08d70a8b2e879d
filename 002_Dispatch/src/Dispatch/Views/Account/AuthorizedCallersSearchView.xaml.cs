namespace Dispatch.Views.Account;

/// <summary>
/// Interaction logic for AuthorizedCallersSearchView.xaml
/// </summary>
public partial class AuthorizedCallersSearchView {
    public AuthorizedCallersSearchView() {
        // Generated from the XAML; controls it declares exist only afterwards.
        InitializeComponent();
    }
}
