/*
 * Lists all pending accounts and opens a detail dialog for one on request. The list is fetched in
 * the constructor and fetched again whenever an AppEvent arrives with Entity.PendingAccount and
 * Action Delete, which the detail screen publishes after a successful save or delete. The event
 * subscription is made in the constructor and removed in OnScreenClosing.
 */
using System;
using System.Dynamic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using Caliburn.Micro;
using Common.DTOs.PendingAccount;
using Dispatch.Classes;
using Dispatch.Exceptions;
using Dispatch.Models;
using Dispatch.Services;

namespace Dispatch.ViewModels.PendingAccount;

public class PendingAccountsViewModel : Screen, IHandle<AppEvent>
{
    #region Fields

    private readonly IEventAggregator _eventAggregator;
    private readonly IHttpClientFactory _httpClientFactory;
    private readonly PendingAccountRepository _pendingAccountRepository;
    private readonly IWindowManager _windowManager;
    private BindableCollection<PendingAccountDto> _pendingAccounts;

    #endregion Fields

    #region Constructors

    public PendingAccountsViewModel(IWindowManager windowManager, IEventAggregator eventAggregator,
        IHttpClientFactory httpClientFactory)
    {
        _windowManager = windowManager;
        _eventAggregator = eventAggregator;
        // Handlers run on a background thread, so HandleAsync and the reload it triggers run off
        // the UI thread.
        _eventAggregator.SubscribeOnBackgroundThread(this);
        _httpClientFactory = httpClientFactory;
        _pendingAccountRepository = new PendingAccountRepository(httpClientFactory);
        // Not awaited; PendingAccounts stays null until the first fetch completes.
        GetPendingAccounts();
    }

    #endregion Constructors

    #region Properties

    public BindableCollection<PendingAccountDto> PendingAccounts
    {
        get => _pendingAccounts;
        set
        {
            if (Equals(_pendingAccounts, value))
                return;
            _pendingAccounts = value;
            NotifyOfPropertyChange(nameof(PendingAccounts));
        }
    }

    #endregion Properties

    #region Methods

    public async Task CloseWindow()
    {
        await TryCloseAsync();
    }

    public async Task HandleAsync(AppEvent message, CancellationToken cancellationToken)
    {
        // Events for other entities or actions are ignored.
        if (message.Entity == Common.Classes.Entity.PendingAccount && message.Action == Common.Classes.ActionType.Delete)
        {
            await GetPendingAccounts();
        }
    }

    public void OnScreenClosing()
    {
        _eventAggregator.Unsubscribe(this);
    }

    public async Task ShowDetail(PendingAccountDto pendingAccount)
    {
        // Nothing is opened when no account is passed.
        if (pendingAccount == null)
            return;

        // Only the id is handed to the detail screen, which fetches the account itself; it shares
        // this screen's window manager, aggregator and client factory.
        await _windowManager.ShowDialogAsync(
            new PendingAccountDetailViewModel(pendingAccount.PendingAccountId, _windowManager,
                _eventAggregator, _httpClientFactory), null, SetOwnerToThis());
    }

    private async Task GetPendingAccounts()
    {
        try
        {
            var results = await _pendingAccountRepository.GetAll();
            // The whole collection is replaced rather than updated in place, so the setter raises
            // a single change notification for the new list.
            PendingAccounts = new BindableCollection<PendingAccountDto>(results);
        }
        catch (ApplicationException e)
        {
            NotificationHandler.ShowNotification("Unable to Load Pending Accounts", e.Message,
                Notification.Wpf.NotificationType.Error);
        }
    }

    private dynamic SetOwnerToThis()
    {
        dynamic settings = new ExpandoObject();
        // Caliburn.Micro's window manager applies each property of this settings object to the new
        // window, so Owner makes the dialog owned by this view; it is null when the view is not a
        // Window.
        settings.Owner = GetView() as Window;

        return settings;
    }

    #endregion Methods
}
