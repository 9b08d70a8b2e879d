/*
 * Shows one pending account in a dialog, loading it by id through PendingAccountRepository and
 * letting the user save changes or delete it. When the repository reports success, both Save and
 * Delete publish an AppEvent with Entity.PendingAccount and Action Delete before closing.
 * PendingAccountsViewModel reloads its list on exactly that pair. Only AppException is caught and
 * turned into an error notification; other exceptions pass through.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using Caliburn.Micro;
using Common.DTOs.PendingAccount;
using Dispatch.Classes;
using Dispatch.Exceptions;
using Dispatch.Models;
using Dispatch.Services;
using Notification.Wpf;

namespace Dispatch.ViewModels.PendingAccount;

public class PendingAccountDetailViewModel : Screen
{
    #region Fields

    private readonly IEventAggregator _eventAggregator;
    private readonly PendingAccountRepository _pendingAccountRepository;
    private readonly IWindowManager _windowManager;
    private PendingAccountDto _pendingAccount;
    private string _screenTitle;

    #endregion Fields

    #region Constructors

    public PendingAccountDetailViewModel(int id, IWindowManager windowManager, IEventAggregator eventAggregator,
        IHttpClientFactory httpClientFactory)
    {
        _windowManager = windowManager;
        _eventAggregator = eventAggregator;
        _pendingAccountRepository = new PendingAccountRepository(httpClientFactory);
        // Not awaited: the constructor returns at once and PendingAccount stays unset until the
        // fetch finishes; a failed load leaves it unset and shows a notification.
        GetPendingAccount(id);
        // Built from the id alone, so the title is ready before the load completes; id 42 gives
        // "Pending Account (42)".
        ScreenTitle = $"Pending Account ({id})";
    }

    #endregion Constructors

    #region Properties

    public PendingAccountDto PendingAccount
    {
        get => _pendingAccount;
        set
        {
            if (Equals(_pendingAccount, value))
                return;
            _pendingAccount = value;
            NotifyOfPropertyChange(nameof(PendingAccount));
        }
    }

    public string ScreenTitle
    {
        get => _screenTitle;
        set
        {
            if (string.Equals(_screenTitle, value, StringComparison.Ordinal))
                return;
            _screenTitle = value;
            NotifyOfPropertyChange(nameof(ScreenTitle));
        }
    }

    #endregion Properties

    #region Methods

    public async Task CloseWindow()
    {
        await TryCloseAsync();
    }

    public async Task Delete()
    {
        var vm = new ConfirmationDialogViewModel("Delete this pending account?", "Delete", "Cancel");
        var result = await _windowManager.ShowDialogAsync(vm);

        // ShowDialogAsync returns bool?, and both false and null stop here, so only an explicit
        // confirmation proceeds.
        if (result != true)
            return;

        try
        {
            // Deletes by the id of the loaded account, so PendingAccount must already be set when
            // this runs.
            if (await _pendingAccountRepository.Delete(PendingAccount.PendingAccountId))
            {
                await _eventAggregator.PublishOnBackgroundThreadAsync(new AppEvent
                {
                    Entity = Common.Classes.Entity.PendingAccount,
                    Action = Common.Classes.ActionType.Delete
                });

                await TryCloseAsync();
            }
            else
            {
                // A false result carries no message, so the text refers to the log. This and the
                // catch below target a named notification area, unlike the notifications from Save
                // and the load.
                NotificationHandler.ShowNotification("Unable to Delete Pending Account", "See log for details.",
                    NotificationType.Error, "PendingAccountDetailNotificationArea");
            }
        }
        catch (AppException e)
        {
            NotificationHandler.ShowNotification("Unable to Delete Pending Account", e.Message,
                NotificationType.Error, "PendingAccountDetailNotificationArea");
        }
    }

    public async Task Save()
    {
        try
        {
            // A false result shows nothing and closes nothing, leaving the dialog open.
            if (await _pendingAccountRepository.Update(PendingAccount))
            {
                // Uses the same Entity and Action pair as Delete, so the list screen reloads after
                // an update as well.
                await _eventAggregator.PublishOnBackgroundThreadAsync(new AppEvent()
                {
                    Action = Common.Classes.ActionType.Delete,
                    Entity = Common.Classes.Entity.PendingAccount
                });

                await TryCloseAsync();
            }
        }
        catch (AppException e)
        {
            NotificationHandler.ShowNotification("Unable to Update Pending Account", e.Message, NotificationType.Error);
        }
    }

    private async Task GetPendingAccount(int id)
    {
        try
        {
            PendingAccount = await _pendingAccountRepository.Get(id);
        }
        catch (AppException e)
        {
            NotificationHandler.ShowNotification("Unable to Load Pending Account", e.Message, NotificationType.Error);
        }
    }

    #endregion Methods
}
