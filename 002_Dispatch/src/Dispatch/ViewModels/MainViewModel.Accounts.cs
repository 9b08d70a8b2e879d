/*
 * Opens three account-related windows. Each is built as a new view model from the shared services
 * this partial class holds, and is shown through the window manager with settings from
 * SetOwnerToThis.
 */
using Caliburn.Micro;
using Common.Classes;
using Dispatch.Models;
using Dispatch.ViewModels.Reports;
using Dispatch.ViewModels.AccountUpdateNotification;
using Dispatch.ViewModels.Account;

namespace Dispatch.ViewModels;

public partial class MainViewModel : Screen, IHandle<AppEvent>, IHandle<ClientEvent>
{
	public async Task OpenTowsByAccountReport()
	{
		// The report gets only the HTTP client factory, and passing null leaves the window's
		// context unset.
		await _windowManager.ShowWindowAsync(new TowsByAccountViewModel(_httpClientFactory), null, SetOwnerToThis());
	}

	public async Task OpenAccountUpdateNotification()
	{
		await _windowManager.ShowWindowAsync(new AccountUpdateNotificationViewModel(_eventAggregator, _windowManager, _mapper, _httpClientFactory), null, SetOwnerToThis());
	}

	public async Task OpenAccounts()
	{
		await _windowManager.ShowWindowAsync(new AccountsViewModel(_windowManager, _eventAggregator, _mapper, _logger, _httpClientFactory), null, SetOwnerToThis());
	}
}
