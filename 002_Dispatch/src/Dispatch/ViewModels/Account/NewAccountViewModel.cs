/*
 * Backs a form that creates a new account and links it to a property management record. The
 * constructor builds the repositories from the injected HTTP client factory, starts a blank active
 * account, copies the known locations and narrows the police department provider to the account's
 * location. Save validates the form, creates the account, records a pending entry, publishes a
 * search event and closes. A property management record can also be added from a child dialog; the
 * result comes back as an AppEvent through the event aggregator, and HandleAsync maps it onto the
 * account. The subscription made in the constructor is released in OnScreenClosing.
 */
using System.ComponentModel;
using System.Dynamic;
using System.Windows;
using AutoMapper;
using Caliburn.Micro;
using Common.Classes;
using Common.DTOs.Account;
using Common.DTOs.PendingAccount;
using Dispatch.Classes;
using Dispatch.Exceptions;
using Dispatch.Models;
using Dispatch.Providers;
using Dispatch.Services;
using Dispatch.Static;
using Dispatch.Validation;
using Dispatch.ViewModels.PropertyManagement;
using NLog;
using Notification.Wpf;

namespace Dispatch.ViewModels.Account;

public class NewAccountViewModel : Screen, IHandle<AppEvent>
{
    private readonly AccountRepository _accountRepository;
    private readonly IEventAggregator _eventAggregator;
    private readonly IHttpClientFactory _httpClientFactory;
    private readonly ILogger _logger;
    private readonly IMapper _mapper;
    private readonly PendingAccountRepository _pendingAccountRepository;
    private readonly PropertyManagementRepository _propertyManagementRepository;
    private readonly IWindowManager _windowManager;
    private bool _newPropertyManagement;
    private AccountCreateUpdateModel _account;
    private PropertyManagementCreateUpdateModel _tempPropertyManager;
    private string _propertyManagementText;
    private AccountNameDto _selectedAccount;
    private int _tabControlIndex;
    private BindableCollection<LocationModel> _locations = new();
    private PoliceDeptProvider _policeDeptProvider = new();
    /// <summary>
    /// Fixed choices offered for the tow type field.
    /// </summary>
    private List<string> _towTypes = new() { "CALL", "PATROL" };

    public NewAccountViewModel(IWindowManager windowManager, IEventAggregator eventAggregator, IMapper mapper,
        ILogger logger, IHttpClientFactory httpClientFactory)
    {
        _windowManager = windowManager;
        _eventAggregator = eventAggregator;
        // Subscribing here lets HandleAsync receive the event raised when the child property
        // management dialog adds a record; OnScreenClosing must unsubscribe, or the aggregator
        // keeps delivering events to this closed screen.
        _eventAggregator.SubscribeOnBackgroundThread(this);
        _mapper = mapper;
        _logger = logger;
        _httpClientFactory = httpClientFactory;
        _accountRepository = new AccountRepository(_mapper, _httpClientFactory);
        _propertyManagementRepository = new PropertyManagementRepository(httpClientFactory);
        _pendingAccountRepository = new PendingAccountRepository(httpClientFactory);
        // Account must exist before SetLocation runs, because SetLocation reads
        // Account.LocationId.
        Account = new AccountCreateUpdateModel { Inactive = false };
        GetLocations();
        SetLocation();
    }

    public AccountCreateUpdateModel Account
    {
        get => _account;
        set
        {
            if (Equals(_account, value)) return;
            _account = value;
            OnPropertyChanged(new PropertyChangedEventArgs(nameof(Account)));
        }
    }

    public BindableCollection<LocationModel> Locations
    {
        get => _locations;
        set
        {
            if (Equals(_locations, value)) return;
            _locations = value;
            OnPropertyChanged(new PropertyChangedEventArgs(nameof(Locations)));
        }
    }

    /// <summary>
    /// Enabled only once the typed text has three or more characters and is not all whitespace:
    /// "ab" gives false, "   " gives false, "abc" gives true.
    /// </summary>
    public bool NewPropMgmtCheckboxEnabled => !string.IsNullOrWhiteSpace(PropertyManagementText) && PropertyManagementText.Length >= 3;

    public PoliceDeptProvider PoliceDeptProvider
    {
        get => _policeDeptProvider;
        set
        {
            if (Equals(_policeDeptProvider, value)) return;
            _policeDeptProvider = value;
            OnPropertyChanged(new PropertyChangedEventArgs(nameof(PoliceDeptProvider)));
        }
    }

    public PropertyManagementCreateUpdateModel PropertyManagement
    {
        get => _tempPropertyManager;
        set
        {
            if (Equals(_tempPropertyManager, value)) return;
            _tempPropertyManager = value;
            OnPropertyChanged(new PropertyChangedEventArgs(nameof(PropertyManagement)));
        }
    }

    public string PropertyManagementText
    {
        get => _propertyManagementText;
        set
        {
            // The comparison is ordinal, so a change in case alone counts as a change and raises
            // notifications.
            if (string.Equals(_propertyManagementText, value, StringComparison.Ordinal)) return;
            _propertyManagementText = value;
            // NewPropMgmtCheckboxEnabled is computed from this text and has no setter, so its
            // change must be announced here for the view to re-read it.
            OnPropertyChanged(new PropertyChangedEventArgs(nameof(NewPropMgmtCheckboxEnabled)));
            OnPropertyChanged(new PropertyChangedEventArgs(nameof(PropertyManagementText)));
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
        }
    }

    public int TabControlIndex
    {
        get => _tabControlIndex;
        set
        {
            if (_tabControlIndex == value) return;
            _tabControlIndex = value;
            OnPropertyChanged(new PropertyChangedEventArgs(nameof(TabControlIndex)));
        }
    }

    public List<string> TowTypes
    {
        get => _towTypes;
        set
        {
            if (Equals(_towTypes, value)) return;
            _towTypes = value;
            OnPropertyChanged(new PropertyChangedEventArgs(nameof(TowTypes)));
        }
    }

    public async Task Cancel()
    {
        await TryCloseAsync();
    }

    public async Task CloseWindow()
    {
        await TryCloseAsync();
    }

    public async Task HandleAsync(AppEvent message, CancellationToken cancellationToken)
    {
        // Only the addition of a property management record is handled; every other entity or
        // action is ignored.
        if (message.Entity == Entity.PropertyManagement && message.Action == ActionType.Added)
        {
            // A null Id becomes 0 through GetValueOrDefault before the lookup.
            var newPropMgmt = await _propertyManagementRepository.Get(message.Id.GetValueOrDefault());
            if (newPropMgmt is not null)
            {
                Account.PropertyManagement = _mapper.Map<PropertyManagementNameModel>(newPropMgmt);
                Account.PropertyManagementId = newPropMgmt.ManagementId;
                // Only members of Account were changed and the Account reference stayed the same,
                // so the setter's equality check would suppress the notice; it is raised directly
                // so the bindings refresh.
                NotifyOfPropertyChange(nameof(Account));
            }
        }
    }

    public async void NewPropertyManagement()
    {
        _newPropertyManagement = true;
        // The typed text and the account's location are passed to the child dialog, and this
        // window is set as its owner through SetOwnerToThis.
        await _windowManager.ShowDialogAsync(new PropertyManagementDetailViewModel(PropertyManagementText,
            Account.LocationId,
            _windowManager, _eventAggregator, _httpClientFactory), null, SetOwnerToThis());

        _newPropertyManagement = false;
    }

    public void OnScreenClosing()
    {
        _eventAggregator.Unsubscribe(this);
    }

    public async Task Save()
    {
        // Stops here if the validator rejects the account.
        if (!await ValidationHelper.Validate(_windowManager, new AccountCreateUpdateValidator(), Account, false)) return;
        // Without a property management link the method returns without any message or save.
        if (Account.PropertyManagement is null) return;
        try
        {
            var response = await _accountRepository.Create(Account);
            // The response is treated as the new account id; any value of -1 or lower is a
            // failure, while 0 counts as success.
            if (response > -1)
            {
                // The success notice uses no named area and a 5000 duration; the failure notices
                // below go to "NewAccountNotificationArea" with a -1 duration.
                NotificationHandler.ShowNotification("Account Created", "The account was successfully created.",
                NotificationType.Success, null, 5000);
                // A failure while creating the pending entry is only logged inside
                // CreatePendingAccount, so the account stays created and the dialog still closes.
                await CreatePendingAccount(response);
                // Publishes a search filtered by the new account's property name, so subscribers
                // can show the account just created.
                await _eventAggregator.PublishOnBackgroundThreadAsync(new AppEvent { Action = ActionType.Search, Entity = Entity.Account, Filter = Account.PropertyName! });
                await TryCloseAsync();
            }
            else
            {
                NotificationHandler.ShowNotification("Unable to Save Account", "See log for details.",
                    NotificationType.Error,
                    "NewAccountNotificationArea", -1);
            }
        }
        catch (AppException e)
        {
            // Only AppException is caught here; other exceptions from the create call leave this
            // method.
            NotificationHandler.ShowNotification("Unable to Save Account", e.Message, NotificationType.Error,
                "NewAccountNotificationArea", -1);
        }
    }

    /// <summary>
    /// Public so the view can call it when the location changes; a LocationId of 0 means no
    /// location and gives the provider an empty list instead of a list holding 0.
    /// </summary>
    public void SetLocation()
    {
        if (Account.LocationId == 0)
        {
            PoliceDeptProvider.Locations = new List<int>();
            return;
        }
        PoliceDeptProvider.Locations = new List<int> { Account.LocationId };
    }

    private async Task CreatePendingAccount(int accountId)
    {
        // The pending entry records the new account id and the local time of entry.
        var pendingAccount = new PendingAccountDto
        {
            AccountId = accountId,
            DateEntered = DateTime.Now
        };
        try
        {
            if (!await _pendingAccountRepository.Create(pendingAccount))
            {
                _logger.Error($"NewAccount=>CreatePendingAccount() failed for account id:{pendingAccount.AccountId}, See log for details.");
            }
        }
        catch (AppException e)
        {
            _logger.Error($"NewAccount=>CreatePendingAccount() failed for account id:{pendingAccount.AccountId}, {e.Message} : {e.InnerException?.Message}");
        }
    }

    /// <summary>
    /// Copies AppState.Locations into a new bindable collection, so later changes to this list do
    /// not alter the shared one.
    /// </summary>
    private void GetLocations()
    {
        Locations = new BindableCollection<LocationModel>(AppState.Locations);
    }

    private dynamic SetOwnerToThis()
    {
        // The window manager reads dialog settings from a dynamic object; Owner is null when the
        // view is not a Window.
        dynamic settings = new ExpandoObject();
        settings.Owner = GetView() as Window;

        return settings;
    }

    private async Task<bool> ValidateAccount()
    {
        // Selecting an existing account blocks creation: the user sees a confirmation dialog and
        // the result is false.
        if (SelectedAccount is not null)
        {
            await _windowManager.ShowDialogAsync(
                new ConfirmationDialogViewModel("This is an existing account", "OK", null, ""), null,
                SetOwnerToThis());

            return false;
        }

        var validationResults = new AccountCreateUpdateValidator().Validate(Account);

        if (!validationResults.IsValid)
        {
            // On validation failure the view switches back to the first tab.
            TabControlIndex = 0;
            return false;
        }
        
        return true;
    }
}
