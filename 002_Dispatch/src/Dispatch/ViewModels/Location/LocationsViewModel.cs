/*
 * Loads every location from LocationRepository into Locations and opens LocationDetailViewModel as
 * an owned dialog, for a new location or for an existing one chosen by its LocationId. The view
 * model subscribes to the event aggregator when it is built and reloads the list whenever a
 * Location Updated event arrives. That is how changes saved in a detail dialog reach this table.
 * CloseWindow unsubscribes before closing, so a closed screen no longer reloads.
 */
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using Caliburn.Micro;
using Common.Classes;
using Dispatch.Classes;
using Dispatch.Exceptions;
using Dispatch.Models;
using Dispatch.Services;
using Notification.Wpf;

namespace Dispatch.ViewModels.Location;

/// <summary>
/// LocationsViewModel: the locations table (LocationsView); opens LocationDetailViewModel.
/// </summary>
public class LocationsViewModel : Screen, IHandle<AppEvent>
{
    #region Props

    public BindableCollection<LocationModel> Locations
    {
        get => _locations;
        set
        {
            if (Equals(_locations, value))
            {
                return;
            }
            _locations = value;
            NotifyOfPropertyChange(() => Locations);
        }
    }
    #endregion

    #region Private Fields

    private readonly IEventAggregator _eventAggregator;
    private readonly IHttpClientFactory _httpClientFactory;
    private readonly LocationRepository _locationRepository;
    private readonly IWindowManager _windowManager;
    private BindableCollection<LocationModel> _locations;
    #endregion

    public LocationsViewModel(IWindowManager windowManager, IEventAggregator eventAggregator, IHttpClientFactory httpClientFactory)
    {
        _windowManager = windowManager;
        _eventAggregator = eventAggregator;
        // With a background-thread subscription, HandleAsync is invoked off the UI thread.
        _eventAggregator.SubscribeOnBackgroundThread(this);
        _httpClientFactory = httpClientFactory;
        _locationRepository = new LocationRepository(_httpClientFactory);
        // Fire-and-forget: the constructor does not wait, so Locations stays null until the first
        // load completes. Errors are shown from inside GetLocations.
        _ = GetLocations();
    }

    public async Task CloseWindow()
    {
        _eventAggregator.Unsubscribe(this);
        await TryCloseAsync();
    }

    public async Task HandleAsync(AppEvent message, CancellationToken cancellationToken)
    {
        if (message.Entity == Entity.Location && message.Action == ActionType.Updated)
        {
            await GetLocations();
        }
    }

    public async Task NewLocation()
    {
        await _windowManager.ShowDialogAsync(new LocationDetailViewModel(_windowManager, _eventAggregator, _httpClientFactory), null, SetOwnerToThis());
    }

    public async Task ShowLocationDetail(LocationModel location)
    {
        // A null row, such as a click on empty space, opens nothing.
        if (location is null) return;

        await _windowManager.ShowDialogAsync(new LocationDetailViewModel(location.LocationId, _windowManager, _eventAggregator, _httpClientFactory), null, SetOwnerToThis());
    }

    private async Task GetLocations()
    {
        try
        {
            Locations = new BindableCollection<LocationModel>(await _locationRepository.Get());
        }
        catch (AppException e)
        {
            NotificationHandler.ShowNotification("Unable to Retrieve Locations", e.Message, NotificationType.Error);
        }
    }

    private dynamic SetOwnerToThis()
    {
        dynamic settings = new System.Dynamic.ExpandoObject();
        // The cast gives null when the view is not a Window, and the dialog then gets no owner.
        settings.Owner = GetView() as Window;
        return settings;
    }
}
