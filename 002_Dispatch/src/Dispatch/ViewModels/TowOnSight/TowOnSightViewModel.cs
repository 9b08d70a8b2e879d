/*
 * Lists the tow-on-sight records of one selected account, showing either the active or the
 * inactive set. Selecting an account, calling SetActive, or receiving an AppEvent for an updated
 * tow-on-sight all lead to GetTowOnSights. GetTowOnSights fetches through the repository, replaces
 * the bound collection and sets a heading. The new and detail dialogs open modally, owned by this
 * screen's window. The screen subscribes to the event aggregator on construction and unsubscribes
 * only in OnScreenClosing.
 */
using Caliburn.Micro;
using Common.Classes;
using Common.DTOs.Account;
using Dispatch.Classes;
using Dispatch.Exceptions;
using Dispatch.Models;
using Dispatch.Providers;
using Dispatch.Services;
using Notification.Wpf;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Dispatch.ViewModels.TowOnSight;

public class TowOnSightViewModel : Screen, IHandle<AppEvent>
{
    #region Fields

    private readonly IEventAggregator _eventAggregator;
    private readonly IHttpClientFactory _httpClientFactory;
    private readonly TowOnSightRepository _towOnSightRepository;
    private readonly IWindowManager _windowManager;

    private AccountProvider _accountProvider = new();
    private string _resultsText;
    private AccountNameDto _selectedAccount;
    /// <summary>
    /// Defaults to true, so the first load after an account is picked fetches active records and
    /// the heading starts with ACTIVE.
    /// </summary>
    private bool _showingActive = true;
    private BindableCollection<TowOnSightModel> _towOnSights;

    #endregion Fields

    #region Constructors

    public TowOnSightViewModel(IWindowManager windowManager, IEventAggregator eventAggregator,
        IHttpClientFactory httpClientFactory)
    {
        _windowManager = windowManager;
        _eventAggregator = eventAggregator;
        // Caliburn.Micro calls HandleAsync on a background thread, so the reload it triggers sets
        // bound properties off the UI thread.
        _eventAggregator.SubscribeOnBackgroundThread(this);
        _httpClientFactory = httpClientFactory;
        // The same factory is passed on to every detail dialog this screen opens.
        _towOnSightRepository = new TowOnSightRepository(_httpClientFactory);
    }

    #endregion Constructors

    #region Properties

    public AccountProvider AccountProvider
    {
        get => _accountProvider;
        set
        {
            // Setters raise PropertyChanged only when the value really changes, which keeps
            // bindings from refreshing needlessly.
            if (Equals(_accountProvider, value))
            {
                return;
            }

            _accountProvider = value;
            OnPropertyChanged(new PropertyChangedEventArgs(nameof(AccountProvider)));
        }
    }

    public string ResultsText
    {
        get => _resultsText;
        set
        {
            // Ordinal comparison, so a change of letter case alone still counts as a change.
            if (string.Equals(_resultsText, value, StringComparison.Ordinal))
            {
                return;
            }

            _resultsText = value;
            OnPropertyChanged(new PropertyChangedEventArgs(nameof(ResultsText)));
        }
    }

    public AccountNameDto SelectedAccount
    {
        get => _selectedAccount;
        set
        {
            if (Equals(_selectedAccount, value))
            {
                return;
            }

            _selectedAccount = value;
            OnPropertyChanged(new PropertyChangedEventArgs(nameof(SelectedAccount)));
        }
    }

    public bool ShowingActive
    {
        get => _showingActive;
        set
        {
            if (_showingActive == value)
            {
                return;
            }

            _showingActive = value;
            OnPropertyChanged(new PropertyChangedEventArgs(nameof(ShowingActive)));
        }
    }

    public BindableCollection<TowOnSightModel> TowOnSights
    {
        get => _towOnSights;
        set
        {
            if (Equals(_towOnSights, value))
            {
                return;
            }

            _towOnSights = value;
            OnPropertyChanged(new PropertyChangedEventArgs(nameof(TowOnSights)));
        }
    }

    #endregion Properties

    #region Methods

    public async Task AccountSelected()
    {
        // Clearing the account empties the list, but the call below then returns at once, so
        // ResultsText keeps the previous heading.
        if (SelectedAccount is null)
        {
            TowOnSights = null;
        }

        await GetTowOnSights();
    }

    public void ClearSearch()
    {
        // This only resets the selection; the list stays until AccountSelected runs.
        SelectedAccount = null;
    }

    public async Task CloseWindow()
    {
        await TryCloseAsync();
    }

    public async Task GetTowOnSights()
    {
        if (SelectedAccount is null)
        {
            return;
        }

        try
        {
            List<TowOnSightModel> towOnSights = await GetTowOnSights(SelectedAccount.AccountId);
            // A null result means the private overload has already shown an error, so the current
            // list and heading stay as they are.
            if (towOnSights is null)
            {
                return;
            }

            TowOnSights = new BindableCollection<TowOnSightModel>(towOnSights);
        }
        catch (AppException ex)
        {
            NotificationHandler.ShowNotification("Unable to Load Tow-On-Sights", ex.Message, NotificationType.Error,
                "TowOnSightNotificationArea", -1);
            return;
        }

        // For example, with ShowingActive false and PropertyName "Oak Court", the heading reads
        // "INACTIVE TOW-ON-SIGHTS FOR Oak Court".
        ResultsText = (ShowingActive ? "ACTIVE" : "INACTIVE") + " TOW-ON-SIGHTS FOR " +
                      SelectedAccount.PropertyName;
    }

    public async Task HandleAsync(AppEvent message, CancellationToken cancellationToken)
    {
        // Events for other entities or actions are ignored.
        if (message.Entity == Entity.TowOnSight && message.Action == ActionType.Updated)
        {
            await GetTowOnSights();
        }
    }

    public async Task NewTowOnSight()
    {
        await _windowManager.ShowDialogAsync(new TowOnSightDetailViewModel(_windowManager, _eventAggregator,
            _httpClientFactory), null, SetOwnerToThis());
    }

    public void OnScreenClosing()
    {
        _eventAggregator.Unsubscribe(this);
    }

    public async void SetActive(bool state)
    {
        // The flag is set before the reload because the private overload reads it to choose the
        // repository call.
        ShowingActive = state;
        await GetTowOnSights();
    }

    public async Task ShowDetail(TowOnSightModel towOnSight)
    {
        if (towOnSight is not null)
        {
            await _windowManager.ShowDialogAsync(new TowOnSightDetailViewModel(towOnSight.Id, _windowManager,
                _eventAggregator, _httpClientFactory), null, SetOwnerToThis());
        }
    }

    private async Task<List<TowOnSightModel>> GetTowOnSights(int accountId)
    {
        try
        {
            // ShowingActive alone picks between the active and inactive queries.
            if (ShowingActive)
            {
                return await _towOnSightRepository.GetActive(accountId);
            }

            return await _towOnSightRepository.GetInactive(accountId);
        }
        catch (AppException ex)
        {
            NotificationHandler.ShowNotification("Unable to Load Tow-On-Sights", ex.Message, NotificationType.Error,
                "TowOnSightNotificationArea", -1);
            // Null tells the caller to skip updating the list.
            return null;
        }
    }

    private dynamic SetOwnerToThis()
    {
        dynamic settings = new System.Dynamic.ExpandoObject();
        // The owner is null when the view is not a Window, and the dialog is then shown without an
        // owner.
        settings.Owner = GetView() as System.Windows.Window;
        return settings;
    }

    #endregion Methods
}
