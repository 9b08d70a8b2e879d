/*
 * Creates or edits a tow yard in a dialog, and the constructor chosen sets the mode. One starts a
 * blank yard tied to the signed-in user's location; the other loads an existing yard by id and
 * sets the editing flag. Both fill the location list from shared application state. Save validates
 * the bound yard, sends it through the repository as a create or an update, announces the change
 * through the event aggregator and closes the dialog. Failures appear in the dialog's own
 * notification area.
 */
using Caliburn.Micro;
using Dispatch.Classes;
using Dispatch.Exceptions;
using Dispatch.Models;
using Dispatch.Services;
using Dispatch.Static;
using Dispatch.Validation;
using Notification.Wpf;
using System;
using System.ComponentModel;
using System.Net.Http;
using System.Threading.Tasks;
using Common.Classes;

namespace Dispatch.ViewModels.Yard;

public class YardDetailViewModel : Screen
{
    private readonly IEventAggregator _eventAggregator;
    private readonly IHttpClientFactory _httpClientFactory;
    private readonly IWindowManager _windowManager;
    private readonly TowYardRepository _towYardRepository;
    /// <summary>
    /// Set only by the id constructor; Save reads it to choose update over create.
    /// </summary>
    private bool _editing = false;
    private BindableCollection<LocationModel> _locations;
    private string _screenTitle;
    private TowYardModel _yard;

    public YardDetailViewModel(
        IWindowManager windowManager,
        IEventAggregator eventAggregator,
        IHttpClientFactory httpClientFactory)
    {
        _windowManager = windowManager;
        _eventAggregator = eventAggregator;
        _httpClientFactory = httpClientFactory;
        _towYardRepository = new TowYardRepository(_httpClientFactory);

        GetLocations();

        // A new yard defaults to the signed-in user's location, so the location picker opens with
        // that location selected.
        Yard = new TowYardModel { LocationId = AppState.Token.User.LocationId };
        ScreenTitle = " New Yard";
    }

    public YardDetailViewModel(
        int towYardId,
        IWindowManager windowManager,
        IEventAggregator eventAggregator,
        IHttpClientFactory httpClientFactory)
    {
        _windowManager = windowManager;
        _eventAggregator = eventAggregator;
        _httpClientFactory = httpClientFactory;
        _towYardRepository = new TowYardRepository(_httpClientFactory);

        GetLocations();
        GetTowYard(towYardId);

        _editing = true;
        ScreenTitle = $"Editing Yard ({towYardId})";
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

    public string ScreenTitle
    {
        get => _screenTitle;
        set
        {
            // Ordinal comparison, so a title that differs only in letter case still raises a
            // change notification.
            if (string.Equals(_screenTitle, value, StringComparison.Ordinal)) return;
            _screenTitle = value;
            OnPropertyChanged(new PropertyChangedEventArgs(nameof(ScreenTitle)));
        }
    }

    public TowYardModel Yard
    {
        get => _yard;
        set
        {
            if (Equals(_yard, value)) return;
            _yard = value;
            OnPropertyChanged(new PropertyChangedEventArgs(nameof(Yard)));
        }
    }

    public async Task CloseWindow()
    {
        await TryCloseAsync();
    }

    public async Task Save()
    {
        // The helper handles its own user feedback through the window manager; a false result
        // stops the save before any repository call.
        var rangeResult = await ValidationHelper.Validate(_windowManager, new YardValidator(), Yard);

        if (rangeResult == false) { return; }

        try
        {
            var result = false;
            if (_editing)
            {
                result = await UpdateTowYard();
            }
            else
            {
                var newStatusId = await CreateTowYard();
                // Create returns the new record's id, and any value of zero or below counts as
                // failure: a returned 0 shows the error notification and keeps the dialog open.
                result = newStatusId > 0;
            }

            if (result == true)
            {
                // Published as Updated for both new and edited yards, so listeners refresh the
                // same way in either case.
                await _eventAggregator.PublishOnBackgroundThreadAsync(new AppEvent
                {
                    Entity = Entity.TowYard,
                    Action = ActionType.Updated
                });
                await TryCloseAsync();
            }
            else
            {
                NotificationHandler.ShowNotification(
                    "Error",
                    $"Unable to save tow yard.",
                    NotificationType.Error,
                    "TowYardDetailNotificationArea");
            }
        }
        catch (AppException ex)
        {
            // Only AppException is caught here; any other exception from the repository propagates
            // to the caller.
            NotificationHandler.ShowNotification(
                "Error",
                ex.Message,
                NotificationType.Error,
                "TowYardDetailNotificationArea");
        }
    }

    private async Task<int> CreateTowYard()
    {
        return await _towYardRepository.Create(Yard);
    }

    private void GetLocations()
    {
        // The collection copies the cached locations, so adding to or removing from this list
        // leaves AppState.Locations as it was.
        Locations = new BindableCollection<LocationModel>(AppState.Locations);
    }

    private async Task GetTowYard(int towYardId)
    {
        try
        {
            Yard = await _towYardRepository.Get(towYardId);
        }
        catch (AppException ex)
        {
            // Load failures use the same notification area as save failures, and Yard keeps its
            // previous value because the assignment never runs.
            NotificationHandler.ShowNotification(
                "Error",
                ex.Message,
                NotificationType.Error,
                "TowYardDetailNotificationArea");
        }
    }

    private async Task<bool> UpdateTowYard()
    {
        return await _towYardRepository.Update(Yard);
    }
}
