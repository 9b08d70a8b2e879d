/*
 * Backs a dialog that either edits an existing visitor address loaded by id or creates a new one
 * for an account, and which constructor runs decides the mode. The id constructor starts a load
 * through VisitorCallRepository without awaiting it, so VisitorAddress stays null until the load
 * finishes. The account constructor builds a blank model whose PropertyId is the account's
 * AccountId and sets _isNewAddress. Save validates the model, then calls CreateAddress or
 * UpdateAddress depending on _isNewAddress. On success it publishes an AppEvent so listeners can
 * refresh and closes the dialog; on failure it shows a notification and keeps the window open.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using Caliburn.Micro;
using Common.DTOs.Account;
using Dispatch.Classes;
using Dispatch.Exceptions;
using Dispatch.Models;
using Dispatch.Services;
using Dispatch.Validation;

namespace Dispatch.ViewModels.VisitorCalls;

public class VisitorAddressViewModel : Screen
{
    private readonly AccountNameDto? _account;
    private readonly IEventAggregator _eventAggregator;
    /// <summary>
    /// Set only by the account constructor; Save reads it to choose between create and update.
    /// </summary>
    private readonly bool _isNewAddress;
    private readonly VisitorCallRepository _visitorCallRepository;
    private readonly IWindowManager _windowManager;
    private string _screenTitle;
    private VisitorAddressModel _visitorAddress;

    public VisitorAddressViewModel(int id, IWindowManager windowManager, IEventAggregator eventAggregator,
        IHttpClientFactory httpClientFactory)
    {
        _windowManager = windowManager;
        _eventAggregator = eventAggregator;
        _visitorCallRepository = new VisitorCallRepository(httpClientFactory);
        // The discarded task lets loading finish after the constructor returns; the VisitorAddress
        // setter raises a change notification when the result arrives, so the bound view fills in
        // then.
        _ = GetAddress(id);
        ScreenTitle = $"Visitor Address Detail ({id})";
    }

    public VisitorAddressViewModel(AccountNameDto? account, IWindowManager windowManager,
        IEventAggregator eventAggregator, IHttpClientFactory httpClientFactory)
    {
        _account = account;
        _windowManager = windowManager;
        _eventAggregator = eventAggregator;
        _visitorCallRepository = new VisitorCallRepository(httpClientFactory);
        _isNewAddress = true;
        // PropertyId ties the new address to the account; the other fields are left for the user
        // to fill in.
        VisitorAddress = new VisitorAddressModel
        {
            PropertyId = account!.AccountId
        };
        ScreenTitle = "Adding New Address";
    }

    public string ScreenTitle
    {
        get => _screenTitle;
        set
        {
            // The ordinal comparison skips the change notification when the title text is
            // identical.
            if (string.Equals(_screenTitle, value, StringComparison.Ordinal))
            {
                return;
            }

            _screenTitle = value;
            NotifyOfPropertyChange(() => ScreenTitle);
        }
    }

    public VisitorAddressModel? VisitorAddress
    {
        get => _visitorAddress;
        set
        {
            if (Equals(_visitorAddress, value)) return;
            _visitorAddress = value;
            NotifyOfPropertyChange(() => VisitorAddress);
        }
    }

    public async Task CloseWindow()
    {
        await TryCloseAsync();
    }

    public async Task Save()
    {
        // The validator is given the window manager so it can present the failures; a false result
        // ends Save before any repository call.
        if (!await ValidationHelper.Validate(_windowManager, new VisitorAddressValidator(), VisitorAddress))
        {
            return;
        }

        try
        {
            if (_isNewAddress)
            {
                var newAddressId =
                    await _visitorCallRepository.CreateAddress(VisitorAddress!.PropertyId,
                        VisitorAddress.StreetAddress);
                // An id of 0 or less counts as a failed create; for example, a returned 0 shows
                // the error notification and leaves the dialog open.
                if (newAddressId > 0)
                {
                    // The create event carries the new id so subscribers can find the added
                    // address, while the update event below carries none.
                    await _eventAggregator.PublishOnBackgroundThreadAsync(new AppEvent
                    {
                        Action = Common.Classes.ActionType.Create,
                        Entity = Common.Classes.Entity.VisitorAddress,
                        Id = newAddressId
                    });
                    await TryCloseAsync();
                }
                else
                {
                    NotificationHandler.ShowNotification("Unable to Save Address", "See log for details.",
                        Notification.Wpf.NotificationType.Error, "VisitorAddressNotificationArea");
                }

                // Returning here keeps a new address from falling through to the update path.
                return;
            }

            var result = await _visitorCallRepository.UpdateAddress(VisitorAddress);
            if (result)
            {
                await _eventAggregator.PublishOnBackgroundThreadAsync(new AppEvent
                {
                    Action = Common.Classes.ActionType.Update,
                    Entity = Common.Classes.Entity.VisitorAddress
                });
                await TryCloseAsync();
            }
            else
            {
                NotificationHandler.ShowNotification("Unable to Save Address", "See log for details.",
                    Notification.Wpf.NotificationType.Error, "VisitorAddressNotificationArea");
            }
        }
        catch (AppException ex)
        {
            // Only AppException is caught; its message replaces the generic log hint used when the
            // repository reports failure by its return value.
            NotificationHandler.ShowNotification("Unable to Save Address", ex.Message,
                Notification.Wpf.NotificationType.Error, "VisitorAddressNotificationArea");
        }
    }

    private async Task GetAddress(int id)
    {
        try
        {
            VisitorAddress = await _visitorCallRepository.GetAddress(id);
        }
        catch (AppException ex)
        {
            // No notification area is named here, unlike the notifications in Save.
            NotificationHandler.ShowNotification("Unable to Load Address", ex.Message,
                Notification.Wpf.NotificationType.Error);
        }
    }
}
