/*
 * Lists an account's do-not-tows and opens the dialogs that act on them. Changing SelectedAccount
 * reruns Search, which loads all records or, with a search term, those matching the plate with its
 * whitespace removed; NoPlates swaps in the records without plates. The screen subscribes to the
 * event aggregator when built, unsubscribes on close, and reloads whenever a DoNotTow event
 * arrives, so detail dialogs need not hand anything back. Each load replaces DoNotTows with a
 * fresh collection, and load or print failures show desktop toasts.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Caliburn.Micro;
using Common.Classes;
using Common.DTOs.Account;
using Dispatch.Classes;
using Dispatch.Exceptions;
using Dispatch.Extensions;
using Dispatch.Models;
using Dispatch.Providers;
using Dispatch.Reports.DoNotTow;
using Dispatch.Services;
using Dispatch.Static;
using Notification.Wpf;

namespace Dispatch.ViewModels.DoNotTow;

/// <summary>
/// The do-not-tows of an account (DoNotTowView): all of them, those of a plate, or those without plates; opens,
/// adds, deletes the expired, extends and prints them.
/// </summary>
public class DoNotTowViewModel : Screen, IHandle<AppEvent>
{
    private readonly DoNotTowRepository _doNotTowRepository;
    private readonly IEventAggregator _eventAggregator;
    private readonly IHttpClientFactory _httpClientFactory;
    private readonly IWindowManager _windowManager;
    /// <summary>
    /// Takes AppState.SelectedLocations as it stands when the screen is built.
    /// </summary>
    private AccountProvider _accountProvider = new() { Locations = AppState.SelectedLocations };
    /// <summary>
    /// Starts empty, so Print and the grid never see null before the first search.
    /// </summary>
    private BindableCollection<DoNotTowModel> _doNotTows = new();
    private string _searchTerm;
    private AccountNameDto _selectedAccount;
    private DoNotTowModel _selectedDoNotTow;

    public DoNotTowViewModel(IWindowManager windowManager, IEventAggregator eventAggregator,
        IHttpClientFactory httpClientFactory)
    {
        _windowManager = windowManager;
        _eventAggregator = eventAggregator;
        _httpClientFactory = httpClientFactory;
        _doNotTowRepository = new DoNotTowRepository(httpClientFactory);

        // The subscription lasts until OnDeactivateAsync removes it on close.
        _eventAggregator.SubscribeOnBackgroundThread(this);
    }

    /// <summary>
    /// The do-not-tows of the account that match the plate (a tow's check).
    /// </summary>
    public DoNotTowViewModel(AccountNameDto account, string license, IWindowManager windowManager,
        IEventAggregator eventAggregator, IHttpClientFactory httpClientFactory)
        : this(windowManager, eventAggregator, httpClientFactory)
    {
        // Fields are set directly, not through the properties, so SelectedAccount's setter does
        // not start a second search.
        _selectedAccount = account;
        _searchTerm = license;

        // The search runs unawaited; its results land in DoNotTows when it completes.
        _ = Search();
    }

    #region Properties

    public AccountProvider AccountProvider
    {
        get => _accountProvider;
        set
        {
            if (Equals(_accountProvider, value)) return;
            _accountProvider = value;
            OnPropertyChanged(new PropertyChangedEventArgs(nameof(AccountProvider)));
        }
    }

    public BindableCollection<DoNotTowModel> DoNotTows
    {
        get => _doNotTows;
        set
        {
            if (Equals(_doNotTows, value)) return;
            _doNotTows = value;
            OnPropertyChanged(new PropertyChangedEventArgs(nameof(DoNotTows)));
        }
    }

    public string SearchTerm
    {
        get => _searchTerm;
        set
        {
            // Ordinal comparison; setting the term does not search by itself.
            if (string.Equals(_searchTerm, value, StringComparison.Ordinal)) return;
            _searchTerm = value;
            OnPropertyChanged(new PropertyChangedEventArgs(nameof(SearchTerm)));
        }
    }

    public AccountNameDto SelectedAccount
    {
        get => _selectedAccount;
        set
        {
            if (Equals(_selectedAccount, value)) return;
            _selectedAccount = value;
            OnPropertyChanged(new PropertyChangedEventArgs(nameof(SelectedAccount)));
            // Each account change reloads the list without waiting, using the current search term.
            _ = Search();
        }
    }

    public DoNotTowModel SelectedDoNotTow
    {
        get => _selectedDoNotTow;
        set
        {
            if (Equals(_selectedDoNotTow, value)) return;
            _selectedDoNotTow = value;
            OnPropertyChanged(new PropertyChangedEventArgs(nameof(SelectedDoNotTow)));
        }
    }

    #endregion

    #region Methods

    public async Task CloseWindow()
    {
        await TryCloseAsync();
    }

    public async Task DeleteExpired()
    {
        if (SelectedAccount == null) return;

        // The list reloads after the dialog closes, whatever the dialog did.
        await _windowManager.ShowDialogAsync(new DeleteExpiredViewModel(SelectedAccount.AccountId, _httpClientFactory));
        await Search();
    }

    public async Task ExtendExpirations()
    {
        if (SelectedAccount == null) return;

        // Unlike DeleteExpired, no Search follows; a refresh comes only if a DoNotTow event
        // reaches HandleAsync.
        await _windowManager.ShowDialogAsync(new ExtendExpirationsViewModel(SelectedAccount.AccountId, _windowManager,
            _eventAggregator, _httpClientFactory));
    }

    public async Task HandleAsync(AppEvent message, CancellationToken cancellationToken)
    {
        // Only DoNotTow events matter; saves of other entities, such as banned vehicles, are
        // ignored.
        if (message.Entity == Entity.DoNotTow)
        {
            await Search();
        }
    }

    public async Task NewDoNotTow()
    {
        // No account check here: the detail dialog receives SelectedAccount as it is, null
        // included.
        await _windowManager.ShowDialogAsync(new DoNotTowDetailViewModel(SelectedAccount, _windowManager,
            _eventAggregator, _httpClientFactory));
    }

    public async Task NoPlates()
    {
        if (SelectedAccount == null) return;

        try
        {
            var results = await _doNotTowRepository.SearchNoPlates(SelectedAccount.AccountId);
            // A null result becomes an empty list, so the grid clears instead of keeping old rows.
            DoNotTows = new BindableCollection<DoNotTowModel>(results ?? new List<DoNotTowModel>());
        }
        catch (AppException e)
        {
            NotificationHandler.ShowNotification("Unable to Load Do-Not-Tows", e.Message, NotificationType.Error);
        }
    }

    public void Print()
    {
        if (SelectedAccount == null) return;

        // Prints the rows shown now, whichever search produced them, under the account's property
        // name; GenerateReport hands back a (success, error) pair.
        var (success, error) = new DoNotTowReport(SelectedAccount.PropertyName, DoNotTows.ToList()).GenerateReport();

        if (!success)
        {
            NotificationHandler.ShowNotification("Unable to Print Do-Not-Tows", error, NotificationType.Error);
        }
    }

    /// <summary>
    /// The account's do-not-tows: all of them, or those of the plate in the search box.
    /// </summary>
    public async Task Search()
    {
        if (SelectedAccount == null) return;

        try
        {
            // Without a current user the id sent is 0.
            var userId = AppState.CurrentUser?.UserId ?? 0;
            // A blank or whitespace term loads everything; otherwise "ABC 123" searches as
            // "ABC123".
            var results = string.IsNullOrWhiteSpace(SearchTerm)
                ? await _doNotTowRepository.GetAll(SelectedAccount.AccountId, userId)
                : await _doNotTowRepository.Search(SelectedAccount.AccountId, SearchTerm.RemoveWhitespace(), userId);

            // Replacing the collection raises the DoNotTows change, so the grid rebinds.
            DoNotTows = new BindableCollection<DoNotTowModel>(results ?? new List<DoNotTowModel>());
        }
        catch (AppException e)
        {
            NotificationHandler.ShowNotification("Unable to Load Do-Not-Tows", e.Message, NotificationType.Error);
        }
    }

    public async Task ShowDetail()
    {
        if (SelectedDoNotTow == null) return;

        // The dialog is opened by the row's DntId, not with the row object.
        await _windowManager.ShowDialogAsync(new DoNotTowDetailViewModel(SelectedDoNotTow.DntId, _windowManager,
            _eventAggregator, _httpClientFactory));
    }

    protected override Task OnDeactivateAsync(bool close, CancellationToken cancellationToken)
    {
        // Only a real close unsubscribes; deactivating without closing keeps handling events.
        if (close)
        {
            _eventAggregator.Unsubscribe(this);
        }

        return base.OnDeactivateAsync(close, cancellationToken);
    }

    #endregion
}
