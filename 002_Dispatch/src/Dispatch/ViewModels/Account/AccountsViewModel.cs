/*
 * Backs an account search window: typed search text, an incoming app event or the show-all command
 * each fetch account names for the selected locations and replace the bound Accounts list. The
 * constructor subscribes to the event aggregator and OnScreenClosing unsubscribes. It opens
 * new-account and account-detail windows owned by its own view, handing them the same shared
 * services.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Dynamic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using Caliburn.Micro;
using Common.Classes;
using Common.DTOs.Account;
using Dispatch.Classes;
using Dispatch.Exceptions;
using Dispatch.Models;
using Dispatch.Services;
using Dispatch.Static;
using NLog;
using NotificationType = Notification.Wpf.NotificationType;

namespace Dispatch.ViewModels.Account
{
    public class AccountsViewModel : Screen, IHandle<AppEvent>
    {
	    #region Fields

	    /// <summary>
	    /// Built in the constructor from the mapper and HTTP client factory; every fetch in this
	    /// view model goes through it.
	    /// </summary>
	    private readonly AccountRepository        _accountRepository;

	    private readonly IEventAggregator         _eventAggregator;
	    private readonly IHttpClientFactory       _httpClientFactory;
	    private readonly ILogger                  _logger;
	    private readonly AutoMapper.IMapper       _mapper;
	    private readonly IWindowManager           _windowManager;
	    /// <summary>
	    /// Replaced by a new instance on each successful fetch; only an empty search term clears it
	    /// in place.
	    /// </summary>
	    private          BindableCollection<AccountNameDto> _accountsBindableCollection;
	    private          string                   _searchTerm;

	    #endregion

	    #region Constructors

	    public AccountsViewModel(
		IWindowManager windowManager,
		IEventAggregator eventAggregator,
		AutoMapper.IMapper mapper,
		ILogger logger,
		IHttpClientFactory httpClientFactory
	)
	    {
		    _eventAggregator = eventAggregator;
		    // Registers this instance so HandleAsync receives AppEvent messages, delivered on a
		    // background thread.
		    _eventAggregator.SubscribeOnBackgroundThread(this);
		    _windowManager = windowManager;
		    _mapper        = mapper;
		    _logger        = logger;
		    _httpClientFactory = httpClientFactory;
		    _accountRepository = new AccountRepository(_mapper, _httpClientFactory);
	    }

	    #endregion

	    #region Properties

	    public BindableCollection<AccountNameDto> Accounts
	    {
		    get => _accountsBindableCollection;
		    set
		    {
			    // Only a different instance raises PropertyChanged; assigning the current
			    // collection again does nothing.
			    if (Equals(_accountsBindableCollection, value)) return;

			    _accountsBindableCollection = value;
			    OnPropertyChanged(new PropertyChangedEventArgs(nameof(Accounts)));
		    }
	    }

	    public string SearchTerm
	    {
		    get => _searchTerm;
		    set
		    {
			    // Ordinal comparison, so changing "Abc" to "abc" counts as a change and raises
			    // PropertyChanged.
			    if (string.Equals(_searchTerm, value, StringComparison.Ordinal)) return;

			    _searchTerm = value;
			    OnPropertyChanged(new PropertyChangedEventArgs(nameof(SearchTerm)));
		    }
	    }

	    /// <summary>
	    /// True only when the current user's LocationId is 3; with no current user the
	    /// null-conditional yields null, which compares false.
	    /// </summary>
	    public bool ShowAllButtonVisible => AppState.CurrentUser?.LocationId == 3;

	    #endregion

	    #region Methods

	    public async Task AddNewAccount()
	    {
		    dynamic settings = SetOwnerToThis();

		    await _windowManager.ShowWindowAsync(new NewAccountViewModel(_windowManager, _eventAggregator, _mapper, _logger, _httpClientFactory), null, settings);
	    }

	    public async Task CloseWindow() => await TryCloseAsync();

	    /// <summary>
	    /// Account Save and AccountNote Save reload with the current search term. Account Search
	    /// first copies the event's filter into SearchTerm and then reloads. Any other event is
	    /// ignored.
	    /// </summary>
	    public async Task HandleAsync(AppEvent message, CancellationToken cancellationToken)
	    {
		    if (message.Entity == Entity.Account)
		    {
			    if (message.Action == ActionType.Save)
			    {
				    await GetAccounts();
			    }
			    else if (message.Action == ActionType.Search)
			    {
				    // Set through the property so PropertyChanged fires and the bound search box
				    // shows the filter.
				    SearchTerm = message.Filter;
				    await GetAccounts();
			    }
		    }
		    else if (message.Entity == Entity.AccountNote)
		    {
			    if (message.Action == ActionType.Save)
			    {
				    await GetAccounts();
			    }
		    }
	    }

	    /// <summary>
	    /// Removes the constructor's subscription so later events no longer reach this instance.
	    /// </summary>
	    public void OnScreenClosing()
	    {
		    _eventAggregator.Unsubscribe(this);
	    }

	    public async void SearchTextChanged()
	    {
		    // A null or empty term clears the list instead of fetching; Accounts may still be null
		    // before the first load, hence the null-conditional.
		    if (string.IsNullOrEmpty(SearchTerm))
		    {
			    Accounts?.Clear();
			    return;
		    }

		    // Shorter terms keep the previous results: "ab" fetches nothing, "abc" fetches.
		    if (SearchTerm.Length >= 3)
			    await GetAccounts();
	    }

	    public async void ShowAccountDetail(AccountNameDto account)
	    {
		    // A null selection is ignored; otherwise only the account id is passed on.
		    if (account == null) return;

		    await ShowAccountDetail(account.AccountId);
	    }

	    public async Task ShowAll()
	    {
		    try
		    {
			    // Loads by the selected locations alone, ignoring SearchTerm.
			    List<AccountNameDto> accounts = await _accountRepository.GetByLocation(AppState.SelectedLocations, true);

			    Accounts = new BindableCollection<AccountNameDto>(accounts);
		    }
		    catch (AppException ex)
		    {
			    // A failure raised as AppException shows an error in the "AccountNotificationArea"
			    // region and leaves the current list unchanged.
			    NotificationHandler.ShowNotification("Unable to Retrieve Accounts", ex.Message, NotificationType.Error, "AccountNotificationArea");
		    }
	    }

	    private async Task GetAccounts()
	    {
		    try
		    {
			    // Filters by SearchTerm within AppState.SelectedLocations.
			    List<AccountNameDto> accounts = await _accountRepository.Get(AppState.SelectedLocations, SearchTerm, true);

			    Accounts = new BindableCollection<AccountNameDto>(accounts);
		    }
		    catch (AppException ex)
		    {
			    NotificationHandler.ShowNotification("Unable to Retrieve Accounts", ex.Message, NotificationType.Error, "AccountNotificationArea");
		    }
	    }

	    /// <summary>
	    /// Returns dynamic window settings whose Owner is this view's window, or null when the view
	    /// is not a Window.
	    /// </summary>
	    private object SetOwnerToThis()
	    {
		    dynamic settings = new ExpandoObject();

		    settings.Owner = GetView() as Window;

		    return settings;
	    }

	    private async Task ShowAccountDetail(int accountId)
	    {
		    dynamic settings = SetOwnerToThis();

		    await _windowManager.ShowWindowAsync(
			new AccountDetailViewModel(accountId, _windowManager, _eventAggregator, _mapper, _httpClientFactory),
			null,
			settings
		    );
	    }

	    #endregion
    }
}
