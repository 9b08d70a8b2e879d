/*
 * Lets a user view, add, edit, delete or deactivate one eRelocator address record through an
 * ELocateRepository, in a Caliburn.Micro screen. The constructor used sets the mode: the id
 * overload loads an existing record and turns on editing, while the account/location overload
 * starts a blank record. Save validates first, then updates or creates depending on the mode.
 * Delete falls back to marking the record inactive and saving when tows still refer to it. Every
 * successful change publishes an update event and closes the window.
 */
using System;
using System.ComponentModel;
using System.Dynamic;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows;
using Caliburn.Micro;
using Dispatch.Exceptions;
using Dispatch.Models;
using Dispatch.Services;
using Dispatch.ViewModels.Account;
using Dispatch.Classes;
using Dispatch.Static;
using Dispatch.Validation;
using AutoMapper;
using AutoMapper.Internal;
using Common.Classes;
using Notification.Wpf;

namespace Dispatch.ViewModels.ELocate
;

public class ELocateDetailViewModel : Screen
{
    /// <summary>
    /// Set only by the id constructor; makes Save update instead of create and enables the Delete
    /// and account-detail guards.
    /// </summary>
    private readonly bool _editing;
    private readonly ELocateRepository _eLocateRepository;
    private readonly IEventAggregator _eventAggregator;

    private readonly IHttpClientFactory _httpClientFactory;
    private readonly IMapper _mapper;
    private readonly IWindowManager _windowManager;
    private ELocateModel _eLocate;
    private string _screenTitle;

    public ELocateDetailViewModel(int id, IWindowManager windowManager, IEventAggregator eventAggregator, IMapper mapper,
        IHttpClientFactory httpClientFactory)
    {
        _windowManager = windowManager;
        _eventAggregator = eventAggregator;
        _mapper = mapper;
        _httpClientFactory = httpClientFactory;
        _eLocateRepository = new ELocateRepository(_httpClientFactory);
        // GetELocate is not awaited, so the record arrives after the constructor returns; the
        // ELocate setter's change notification then refreshes the bound view.
        GetELocate(id);
        ScreenTitle = $"Editing eRelocator Address {id}";
        _editing = true;
    }

    public ELocateDetailViewModel(int accountId, int locationId, IWindowManager windowManager,
        IEventAggregator eventAggregator, IMapper mapper, IHttpClientFactory httpClientFactory)
    {
        _eventAggregator = eventAggregator;
        _mapper = mapper;
        _windowManager = windowManager;
        _httpClientFactory = httpClientFactory;
        _eLocateRepository = new ELocateRepository(_httpClientFactory);

        // New records start with only their owning account and location set; the remaining fields
        // come from the form before Save.
        ELocate = new ELocateModel { AccountId = accountId, LocationId = locationId };

        ScreenTitle = "Adding New eRelocator Address";
    }

    /// <summary>
    /// Caliburn.Micro guard for Delete: only managers editing an existing record may delete.
    /// </summary>
    public bool CanDelete => _editing && AppState.UserIsManager();

    public bool CanShowAccountDetail => _editing;

    public ELocateModel ELocate
    {
        get => _eLocate;
        set
        {
            if (Equals(_eLocate, value)) return;
            _eLocate = value;
            OnPropertyChanged(new PropertyChangedEventArgs(nameof(ELocate)));
        }
    }

    public string ScreenTitle
    {
        get => _screenTitle;
        set
        {
            if (string.Equals(_screenTitle, value, StringComparison.Ordinal)) return;
            _screenTitle = value;
            OnPropertyChanged(new PropertyChangedEventArgs(nameof(ScreenTitle)));
        }
    }

    public async Task CloseWindow()
    {
        await TryCloseAsync();
    }

    public async Task Delete()
    {
        // A record that tows still reference is never deleted. The user may instead mark it
        // inactive, which goes through Save and its validation. Cancelling leaves the record
        // unchanged and the window open.
        if (await HasAssociatedTows())
        {
            if (await MarkInactive())
            {
                ELocate.Inactive = true;
                await Save();
            }

            return;
        }

        try
        {
            // A false result from the repository, unlike an AppException, carries no message of
            // its own, so the user is pointed to the log.
            if (await _eLocateRepository.Delete(ELocate.ELocatorId))
            {
                await NotifyOfUpdate();
                await TryCloseAsync();
            }
            else
            {
                ShowExceptionNotification("Unable to Delete Address", "See log for details.");
            }
        }
        catch (AppException e)
        {
            ShowExceptionNotification("Unable to Delete Address", e.Message);
        }
    }

    public async Task Save()
    {
        var isValid = await ValidationHelper.Validate(_windowManager, new ElocateValidator(), ELocate);
        if (!isValid) return;

        if (_editing)
        {
            try
            {
                // A false return leaves the window open without a notification.
                if (await _eLocateRepository.UpdateELocate(ELocate))
                {
                    await NotifyOfUpdate();
                    await TryCloseAsync();
                }
            }
            catch (AppException e)
            {
                ShowExceptionNotification("Unable to Delete Address", "See log for details.");
            }
        }
        else
        {
            try
            {
                // A positive return counts as success; zero or less keeps the window open
                // silently.
                if (await _eLocateRepository.Create(ELocate) > 0)
                {
                    await NotifyOfUpdate();
                    await TryCloseAsync();
                }
            }
            catch (AppException e)
            {
                ShowExceptionNotification("Unable to Delete Address", e.Message);
            }
        }
    }

    public async Task ShowAccountDetail()
    {
        await _windowManager.ShowWindowAsync(new AccountDetailViewModel(ELocate.AccountId, _windowManager,
            _eventAggregator, _mapper, _httpClientFactory), null, SetOwnerToThis());
    }

    private async void GetELocate(int id)
    {
        try
        {
            ELocate = await _eLocateRepository.Get(id);
        }
        catch (AppException e)
        {
            NotificationHandler.ShowNotification("Unable to Load Address", e.Message, NotificationType.Error);
        }
    }

    private async Task<bool> HasAssociatedTows()
    {
        return await _eLocateRepository.HasAssociatedTows(ELocate.ELocatorId);
    }

    private async Task<bool> MarkInactive()
    {
        // A null dialog result, as when the dialog closes without a choice, is read as No.
        return await _windowManager.ShowDialogAsync(
            new ConfirmationDialogViewModel(
                "This eRelocator address has associated tows and cannot be deleted. Do you want to mark it as inactive?",
                "Yes", "Cancel")) ?? false;
    }

    private async Task NotifyOfUpdate()
    {
        // Delete, update and create all publish the same Updated action for the ELocate entity, so
        // listeners refresh without knowing which change occurred.
        await _eventAggregator.PublishOnBackgroundThreadAsync(new AppEvent
            { Entity = Entity.ELocate, Action = ActionType.Updated });
    }

    private dynamic SetOwnerToThis()
    {
        dynamic settings = new ExpandoObject();
        // Makes this view's window the owner of the new window; if the view is not a Window, Owner
        // is null.
        settings.Owner = GetView() as Window;
        return settings;
    }

    private void ShowExceptionNotification(string message, string exception)
    {
        // Shows the message in this view's own notification area rather than the default one that
        // GetELocate uses.
        NotificationHandler.ShowNotification(message, exception, NotificationType.Error, "ELocateDetailNotificationArea");
    }
}
