/*
 * Code-behind for the accounts view; its constructor only loads the XAML-defined layout.
 */
namespace Dispatch.Views.Account;

public partial class AccountsView {
    public AccountsView() {
        InitializeComponent();
    }
}
