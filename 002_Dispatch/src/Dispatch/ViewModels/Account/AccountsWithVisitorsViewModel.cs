/*
 * Shows, in a closable window, the accounts that allow visitors within the currently selected
 * locations, loaded once when the view model is built. The constructor starts the load without
 * awaiting it, so Accounts stays null until the repository returns and the setter raises
 * PropertyChanged. A failed load leaves it null and shows an error notification.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Net.Http;
using System.Threading.Tasks;
using Caliburn.Micro;
using Dispatch.Classes;
using Dispatch.Exceptions;
using Dispatch.Models;
using Dispatch.Services;
using Dispatch.Static;
using NotificationType = Notification.Wpf.NotificationType;

namespace Dispatch.ViewModels.Account
{
    public class AccountsWithVisitorsViewModel : Screen
    {

	    #region Fields

	    private readonly AccountRepository _accountRepository;
	    private          BindableCollection<AccountNameOnlyModel> _accountsBindableCollection;

	    #endregion

	    #region Constructors

	    public AccountsWithVisitorsViewModel(AutoMapper.IMapper mapper, IHttpClientFactory httpClientFactory)
	    {
		    _accountRepository = new AccountRepository(mapper, httpClientFactory);

		    GetAccounts();
	    }

	    #endregion

	    #region Properties

	    public BindableCollection<AccountNameOnlyModel> Accounts
	    {
		    get => _accountsBindableCollection;
		    set
		    {
			    // Assigning the current instance again raises no PropertyChanged.
			    if (Equals(_accountsBindableCollection, value)) return;

			    _accountsBindableCollection = value;
			    OnPropertyChanged(new PropertyChangedEventArgs(nameof(Accounts)));
		    }
	    }

	    #endregion

	    #region Methods

	    public async Task CloseWindow() => await TryCloseAsync();

	    private async Task GetAccounts()
	    {
		    try
		    {
			    List<AccountNameOnlyModel> accounts = await _accountRepository.GetAccountsWhichAllowVisitors(
				                                          AppState.SelectedLocations
			                                          );

			    Accounts = new BindableCollection<AccountNameOnlyModel>(accounts);
		    }
		    catch (AppException ex)
		    {
			    // Only AppException is caught here; the notification names no region.
			    NotificationHandler.ShowNotification("Unable to Load Accounts", ex.Message, NotificationType.Error);
		    }
	    }

	    #endregion

    }
}
