/*
 * Keeps Tows filled with the in-queue tows of AppState.SelectedLocations, loaded from
 * VehicleProcessingRepository. The constructor starts a load without awaiting it, and HandleAsync
 * reloads on matching AppEvents. The constructor subscribes on a background thread, and
 * CloseWindow removes that subscription. ShowVehicleOwner opens the owner dialog for one tow, with
 * this screen's window as owner.
 */
using System.Collections.Generic;
using System.Dynamic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using AutoMapper;
using Caliburn.Micro;
using Common.Classes;
using Dispatch.Classes;
using Dispatch.Exceptions;
using Dispatch.Models;
using Dispatch.Services;
using Dispatch.Static;

namespace Dispatch.ViewModels.VehicleProcessing;

/// <summary>
/// The vehicle processing screen (MainViewModel's OpenVehicleProcessingScreen; ShowVehicleProcessing names it
/// TowSearchViewModel): the tows of the selected locations that are in processing, each opened in
/// VehicleOwnerViewModel to print its notices, send it a step forward or back, or stop its processing.
/// </summary>
public class VehicleProcessingViewModel : Screen, IHandle<AppEvent>
{
    private readonly IEventAggregator _eventAggregator;
    private readonly IHttpClientFactory _httpClientFactory;
    private readonly IMapper _mapper;
    private readonly VehicleProcessingRepository _vehicleProcessingRepository;
    private readonly IWindowManager _windowManager;
    private VehicleProcessingTowModel _selectedTow;
    private BindableCollection<VehicleProcessingTowModel> _tows;

    public VehicleProcessingViewModel(IWindowManager windowManager, IEventAggregator eventAggregator, IMapper mapper,
        IHttpClientFactory httpClientFactory)
    {
        _windowManager = windowManager;
        _eventAggregator = eventAggregator;
        // With a background-thread subscription, HandleAsync runs off the UI thread, and so do
        // GetTows and the Tows setter.
        _eventAggregator.SubscribeOnBackgroundThread(this);
        _mapper = mapper;
        _httpClientFactory = httpClientFactory;
        _vehicleProcessingRepository = new VehicleProcessingRepository(httpClientFactory);
        // A constructor cannot await, so the first load runs on its own. Tows is null until it
        // finishes, and an AppException from it becomes a notification inside GetTows.
        _ = GetTows();
    }

    public VehicleProcessingTowModel SelectedTow
    {
        get => _selectedTow;
        set
        {
            if (Equals(_selectedTow, value)) return;
            _selectedTow = value;
            NotifyOfPropertyChange(() => SelectedTow);
        }
    }

    public BindableCollection<VehicleProcessingTowModel> Tows
    {
        get => _tows;
        set
        {
            if (Equals(_tows, value)) return;
            _tows = value;
            NotifyOfPropertyChange(() => Tows);
        }
    }

    public async Task CloseWindow()
    {
        // Unsubscribes before closing, so later AppEvents no longer reload this screen.
        _eventAggregator.Unsubscribe(this);
        await TryCloseAsync();
    }

    public async Task HandleAsync(AppEvent message, CancellationToken cancellationToken)
    {
        // The hub's processing changes (MainViewModel), and a vehicle owner saved or sent on (VehicleOwnerViewModel).
        if ((message.Entity == Entity.VehicleProcessing && message.Action == ActionType.Refresh) ||
            (message.Entity == Entity.Age && message.Action == ActionType.DataModified))
        {
            // Each matching event reloads the whole list and replaces the collection.
            await GetTows();
        }
    }

    public async Task ShowVehicleOwner(VehicleProcessingTowModel tow)
    {
        if (tow is null) return;

        // The dialog's result is ignored; any reload comes only through HandleAsync.
        await _windowManager.ShowDialogAsync(
            new VehicleOwnerViewModel(tow.TowId, _windowManager, _eventAggregator, _mapper, _httpClientFactory), null,
            SetOwnerToThis());
    }

    private async Task GetTows()
    {
        try
        {
            List<VehicleProcessingTowModel> tows = await _vehicleProcessingRepository.GetInQueue(AppState.SelectedLocations);
            // A null result becomes an empty collection, so after a successful load Tows is never
            // null.
            Tows = new BindableCollection<VehicleProcessingTowModel>(tows ?? new List<VehicleProcessingTowModel>());
        }
        catch (AppException ex)
        {
            // On failure Tows keeps its previous value, and the error shows in the notification
            // area named for this screen.
            NotificationHandler.ShowNotification("Unable to Load Vehicle Processing", ex.Message,
                Notification.Wpf.NotificationType.Error, "VehicleProcessingNotificationArea");
        }
    }

    private dynamic SetOwnerToThis()
    {
        dynamic settings = new ExpandoObject();
        // Owner is null when no view is attached or the view is not a Window.
        settings.Owner = GetView() as Window;
        return settings;
    }
}
