namespace Dispatch.Views.Account;

/// <summary>
/// Interaction logic for MigrateOnHoldsView.xaml
/// </summary>
public partial class MigrateOnHoldsView {
    public MigrateOnHoldsView() {
        // Generated loader for the markup; place further initialization after it.
        InitializeComponent();
    }
}
