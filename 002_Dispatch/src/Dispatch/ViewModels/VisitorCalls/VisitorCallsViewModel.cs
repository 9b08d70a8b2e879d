/*
 * Lists today's visitor calls for the locations in AppState.SelectedLocations and lets the user
 * open a call's visitor vehicles or unregister a call. The list is first fetched without awaiting
 * in the constructor. It is fetched again after a successful unregister and whenever an AppEvent
 * reports an updated VisitorCall. Each fetch replaces the whole collection and clears the
 * selection. Child dialogs receive the same window manager, event aggregator, mapper and HTTP
 * client factory that this view model was given.
 */
using System;
using System.Collections.Generic;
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
using Dispatch.Models.Visitor_Call;
using Dispatch.Services;
using Dispatch.Static;

namespace Dispatch.ViewModels.VisitorCalls;

public class VisitorCallsViewModel : Screen, IHandle<AppEvent>
{
    private readonly IEventAggregator _eventAggregator;
    private readonly IHttpClientFactory _httpClientFactory;
    private readonly IMapper _mapper;
    private readonly VisitorCallRepository _visitorCallRepository;
    private readonly IWindowManager _windowManager;
    private int _selectedIndex;
    private BindableCollection<CallDetailModel> _visitorCalls;

    public VisitorCallsViewModel(IWindowManager windowManager, IEventAggregator eventAggregator, IMapper mapper,
        IHttpClientFactory httpClientFactory)
    {
        _windowManager = windowManager;
        _eventAggregator = eventAggregator;
        // Because the subscription is on a background thread, HandleAsync and the reload it
        // triggers can run off the UI thread.
        _eventAggregator.SubscribeOnBackgroundThread(this);
        _mapper = mapper;
        _httpClientFactory = httpClientFactory;
        _visitorCallRepository = new VisitorCallRepository(httpClientFactory);
        // This first load runs without being awaited, so VisitorCalls stays null until it
        // completes.
        _ = GetVisitorCalls(AppState.SelectedLocations);
    }

    public int SelectedIndex
    {
        get => _selectedIndex;
        set
        {
            if (_selectedIndex == value) return;
            _selectedIndex = value;
            NotifyOfPropertyChange(() => SelectedIndex);
        }
    }

    public BindableCollection<CallDetailModel>? VisitorCalls
    {
        get => _visitorCalls;
        set
        {
            if (Equals(_visitorCalls, value)) return;
            _visitorCalls = value;
            NotifyOfPropertyChange(() => VisitorCalls);
        }
    }

    public async Task CloseWindow()
    {
        await TryCloseAsync();
    }

    public async Task HandleAsync(AppEvent message, CancellationToken cancellationToken)
    {
        // Only updates to visitor calls cause a reload; creates, deletes and other entities, such
        // as VisitorAddress events, are ignored.
        if (message.Entity == Common.Classes.Entity.VisitorCall && message.Action == ActionType.Update)
        {
            await GetVisitorCalls(AppState.SelectedLocations);
        }
    }

    public async Task ShowVisitorVehicles(CallDetailModel? call)
    {
        if (call is null) return;
        // The phone handed to the vehicles dialog carries only the call's number and the resident
        // id read through call.Vehicle.Resident.
        var phone = new PhoneModel
        {
            PhoneNumber = call.PhoneNumber,
            Resident = new ResidentModel { Id = call.Vehicle.Resident.Id }
        };
        // The dialog is modal, and SetOwnerToThis makes this list's window its owner.
        await _windowManager.ShowDialogAsync(
            new VisitorVehiclesViewModel(phone, _windowManager, _eventAggregator, _mapper, _httpClientFactory), null,
            SetOwnerToThis());
    }

    public async Task Unregister(CallDetailModel? call)
    {
        if (call is null)
        {
            return;
        }

        try
        {
            // On true, the whole list is reloaded rather than the single call removed; on false,
            // the log hint is shown instead.
            var result = await _visitorCallRepository.Unregister(call.Id);
            if (result)
            {
                await GetVisitorCalls(AppState.SelectedLocations);
            }
            else
            {
                NotificationHandler.ShowNotification("Unable to Unregister Vehicle", "See log for details.",
                    Notification.Wpf.NotificationType.Error, "VisitorCallsNotificationArea");
            }
        }
        catch (AppException ex)
        {
            NotificationHandler.ShowNotification("Unable to Unregister Vehicle", ex.Message,
                Notification.Wpf.NotificationType.Error, "VisitorCallsNotificationArea");
        }
    }

    private async Task GetVisitorCalls(List<int> locations)
    {
        var visitorCalls = await _visitorCallRepository.GetCallsToday(locations);
        VisitorCalls = new BindableCollection<CallDetailModel>(visitorCalls);
        // Setting -1 leaves no row selected after the collection has been replaced.
        SelectedIndex = -1;
    }

    private dynamic SetOwnerToThis()
    {
        // The Owner property of this settings object is passed to ShowDialogAsync; the as cast
        // yields null when the view is not a Window.
        dynamic settings = new System.Dynamic.ExpandoObject();
        ((dynamic)settings).Owner = this.GetView() as Window;

        return settings;
    }
}
