/*
 * Backs a window for one authorized caller in one of three modes chosen by constructor: a new
 * caller for a single account, one caller added to every account of a property management, or an
 * existing caller loaded by id for editing. Save validates, then routes to AddToAllAccounts,
 * Update or Create in that order of precedence. Create, Update and Delete publish a Save event for
 * AuthorizedCaller and close the window on success. Adding to all accounts reports how many
 * accounts were affected and closes without publishing. Repository AppExceptions become error
 * notifications that leave the window open, except when loading fails, which closes it.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using Caliburn.Micro;
using Common.Classes;
using Dispatch.Classes;
using Dispatch.Exceptions;
using Dispatch.Extensions;
using Dispatch.Models;
using Dispatch.Services;
using Dispatch.Static;
using Dispatch.Validation;
using Common.DTOs.Account;
using Common.DTOs.AuthorizedCaller;
using Notification.Wpf;

namespace Dispatch.ViewModels.Account;

public class AuthorizedCallerDetailViewModel : Screen
{
    /// <summary>
    /// _addToAllAccounts and _editing are each set by a different constructor and never together,
    /// so Save's branch depends only on which constructor ran; with neither set, Save creates.
    /// </summary>
    private readonly bool                            _addToAllAccounts;
    private readonly AuthorizedCallerRepository _authorizedCallerRepository;
    private readonly bool                            _editing;
    private readonly IEventAggregator                _eventAggregator;
    private readonly IHttpClientFactory              _httpClientFactory;
    /// <summary>
    /// Set only by the property management constructor; AddToAllAccounts reads its ManagementId,
    /// and no other path uses it.
    /// </summary>
    private readonly PropertyManagementModel         _propertyManagement;
    private readonly IWindowManager                  _windowManager;

    /// <summary>
    /// Initialised with null! because the edit constructor assigns it only after the unawaited load
    /// finishes.
    /// </summary>
    private AuthorizedCallerDTO _authorizedCaller = null!;
    private string              _screenTitle;

    /// <summary>
    /// Create for account
    /// </summary>
    public AuthorizedCallerDetailViewModel(AccountDetailModel account, IWindowManager windowManager,
        IEventAggregator eventAggregator, IHttpClientFactory httpClientFactory)
    {
        _windowManager     = windowManager;
        _eventAggregator   = eventAggregator;
        _httpClientFactory = httpClientFactory;
        ScreenTitle        = " New Authorized Caller";

        _authorizedCallerRepository = new AuthorizedCallerRepository(_httpClientFactory);
        // AccountId ties the new caller to that one account; Create later adds the current user's
        // id.
        AuthorizedCaller            = new AuthorizedCallerDTO { AccountId = account.AccountId };
    }

    /// <summary>
    /// Setup to add authorized caller to all accounts
    /// </summary>
    public AuthorizedCallerDetailViewModel(PropertyManagementModel propertyManagement, IWindowManager windowManager,
        IEventAggregator eventAggregator, IHttpClientFactory httpClientFactory)
    {
        _propertyManagement = propertyManagement;
        _windowManager      = windowManager;
        _eventAggregator    = eventAggregator;
        _httpClientFactory  = httpClientFactory;
        ScreenTitle         = $"Add Authorized Caller to All Accounts";

        _addToAllAccounts           = true;
        _authorizedCallerRepository = new AuthorizedCallerRepository(_httpClientFactory);
        // Left without an AccountId, since in this mode the target is the property management
        // given on save.
        AuthorizedCaller            = new AuthorizedCallerDTO();
    }

    /// <summary>
    /// Edit existing authorized caller
    /// </summary>
    public AuthorizedCallerDetailViewModel(int id, IWindowManager windowManager, IEventAggregator eventAggregator,
        IHttpClientFactory httpClientFactory)
    {
        _windowManager              = windowManager;
        _eventAggregator            = eventAggregator;
        _httpClientFactory          = httpClientFactory;
        _authorizedCallerRepository = new AuthorizedCallerRepository(_httpClientFactory);

        ScreenTitle = $"Authorized Caller: {id}";

        _editing = true;
        // GetAuthorizedCaller is async void, so the constructor returns at once and
        // AuthorizedCaller stays null until the load completes.
        GetAuthorizedCaller(id);
    }

    public AuthorizedCallerDTO AuthorizedCaller
    {
        get => _authorizedCaller;
        set
        {
            if (Equals(_authorizedCaller, value))
                return;
            _authorizedCaller = value;
            NotifyOfPropertyChange(() => AuthorizedCaller);
        }
    }

    /// <summary>
    /// Caliburn.Micro pairs a Can-prefixed property with the Delete action, so Delete is enabled
    /// only for a caller loaded by id.
    /// </summary>
    public bool CanDelete => _editing;

    public string ScreenTitle
    {
        get => _screenTitle;
        set
        {
            if (string.Equals(_screenTitle, value))
                return;
            _screenTitle = value;
            NotifyOfPropertyChange(() => ScreenTitle);
        }
    }

    public async Task CloseWindow()
    {
        await TryCloseAsync();
    }

    public async Task Delete()
    {
        if (await _windowManager.ShowDialogAsync(new ConfirmationDialogViewModel("Delete this authorized caller?", "Delete", "Cancel")) !=
            true)
            return;

        try
        {
            // Passes the current user's id along with the caller id; a false result shows an error
            // and keeps the window open.
            if (await _authorizedCallerRepository.Delete(AuthorizedCaller.AuthorizedCallerId,
                    AppState.CurrentUser.UserId))
            {
                await NotifyOfUpdate();
                await TryCloseAsync();
            }
            else
                NotificationHandler.ShowNotification("Unable to Delete Authorized Caller", "See log for details.",
                    NotificationType.Error, "AuthCallerDetailNotificationArea");
        }
        catch (AppException ex)
        {
            NotificationHandler.ShowNotification("Unable to Delete Authorized Caller", ex.Message,
                NotificationType.Error, "AuthCallerDetailNotificationArea");
        }
    }

    public void FormatPhone()
    {
        // Rewrites the phone with the ToPhoneNumberFormat extension, then notifies explicitly
        // because changing a DTO property bypasses the AuthorizedCaller setter.
        AuthorizedCaller.Phone = AuthorizedCaller.Phone.ToPhoneNumberFormat();
        NotifyOfPropertyChange(() => AuthorizedCaller);
    }

    public async Task Save()
    {
        var valid = await ValidationHelper.Validate(_windowManager, new AuthorizedCallerValidator(), AuthorizedCaller);

        if (!valid)
            return;

        // The add-to-all mode is checked first, so it takes precedence over the other two modes.
        if (_addToAllAccounts)
            await AddToAllAccounts();
        else if (_editing)
            await Update();
        else
            await Create();
    }

    private async Task AddToAllAccounts()
    {
        // Copies only the name, phone and both emails into a fresh DTO, so no caller id or
        // AccountId is sent, only the management id.
        var dto = new AuthorizedCallerPropMgmtDto
        {
            AuthorizedCaller = new AuthorizedCallerDTO
            {
                Name           = AuthorizedCaller.Name,
                Phone          = AuthorizedCaller.Phone,
                Email          = AuthorizedCaller.Email,
                AlternateEmail = AuthorizedCaller.AlternateEmail
            },
            PropertyManagementId = _propertyManagement.ManagementId
        };

        try
        {
            var rowsAffected = await _authorizedCallerRepository.AddToAllAccountsForPropMgmt(dto);

            // rowsAffected is reported as the number of accounts, so 12 shows "added to 12
            // accounts"; 0 gives a warning rather than an error.
            if (rowsAffected > 0)
                NotificationHandler.ShowNotification("Success", $"Authorized caller added to {rowsAffected} accounts.",
                    NotificationType.Success);
            else
                NotificationHandler.ShowNotification("Not Added", "Authorized caller not added to any accounts.",
                    NotificationType.Warning);

            // Closes in both cases without publishing an event, so unlike Create no Save
            // notification reaches subscribers.
            await TryCloseAsync();
        }
        catch (AppException ex)
        {
            NotificationHandler.ShowNotification("Failed to Create Authorized Caller", ex.Message,
                NotificationType.Error, "AuthCallerDetailNotificationArea");
        }
    }

    private async Task Create()
    {
        try
        {
            // Stamps the current user before sending; a returned id of 0 or less counts as
            // failure.
            AuthorizedCaller.UserId = AppState.CurrentUser.UserId;
            var id = await _authorizedCallerRepository.Create(AuthorizedCaller);
            if (id > 0)
            {
                await NotifyOfUpdate();
                await TryCloseAsync();
            }
            else
                NotificationHandler.ShowNotification("Failed to Create Authorized Caller", "See log for details.",
                    NotificationType.Error, "AuthCallerDetailNotificationArea");
        }
        catch (AppException ex)
        {
            NotificationHandler.ShowNotification("Failed to Create Authorized Caller", ex.Message,
                NotificationType.Error, "AuthCallerDetailNotificationArea");
        }
    }

    private async void GetAuthorizedCaller(int id)
    {
        try
        {
            AuthorizedCaller = await _authorizedCallerRepository.Get(id);
        }
        catch (AppException ex)
        {
            // No notification area is named, and the window closes because there is nothing to
            // edit.
            NotificationHandler.ShowNotification("Unable to Load Authorized Caller", ex.Message, NotificationType.Error);
            await TryCloseAsync();
        }
    }

    private async Task NotifyOfUpdate()
    {
        // Shared by Create, Update and Delete, so subscribers see every change, including deletes,
        // as ActionType.Save.
        await _eventAggregator.PublishOnBackgroundThreadAsync(
            new AppEvent { Action = ActionType.Save, Entity = Entity.AuthorizedCaller });
    }

    private async Task Update()
    {
        try
        {
            var success = await _authorizedCallerRepository.Update(AuthorizedCaller);
            if (success)
            {
                await NotifyOfUpdate();
                await TryCloseAsync();
            }
            else
                NotificationHandler.ShowNotification("Failed to Update Authorized Caller", "See log for details.",
                    NotificationType.Error, "AuthCallerDetailNotificationArea");
        }
        catch (AppException ex)
        {
            NotificationHandler.ShowNotification("Failed to Update Authorized Caller", ex.Message,
                NotificationType.Error, "AuthCallerDetailNotificationArea");
        }
    }
}
