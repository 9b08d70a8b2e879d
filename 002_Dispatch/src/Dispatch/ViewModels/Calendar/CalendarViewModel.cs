/*
 * Shows one month of calendar events for the current user's location and lets the user page
 * between months, add an event or open one. Month holds the first day of the shown month;
 * NextMonth and PreviousMonth move it, and then GetEvents fetches that month and year from
 * CalendarRepository and replaces Events. The add and detail dialogs open owned by this screen's
 * window through SetOwnerToThis. Any "CalendarEventUpdated" string message from the event
 * aggregator triggers the same reload.
 */
using System;
using System.ComponentModel;
using System.Dynamic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using Caliburn.Micro;
using Common.DTOs.Calendar;
using Dispatch.Classes;
using Dispatch.Exceptions;
using Dispatch.Services;
using Dispatch.Static;
using Notification.Wpf;

namespace Dispatch.ViewModels.Calendar;

/// <summary>
/// The calendar: a month's events at the user's location, paged by month; adds or opens an event
/// (CalendarEventDetailViewModel) and reloads when one is saved or deleted ("CalendarEventUpdated").
/// </summary>
public class CalendarViewModel : Screen, IHandle<string>
{
    private readonly CalendarRepository _calendarRepository;
    private readonly IEventAggregator _eventAggregator;
    private readonly IHttpClientFactory _httpClientFactory;
    private readonly IWindowManager _windowManager;
    private BindableCollection<CalendarEventDto> _events;
    private DateTime _month;

    public CalendarViewModel(IWindowManager windowManager, IEventAggregator eventAggregator,
        IHttpClientFactory httpClientFactory)
    {
        _windowManager = windowManager;
        _eventAggregator = eventAggregator;
        // Messages are delivered on a background thread, so HandleAsync and the reload it starts
        // may run off the UI thread.
        _eventAggregator.SubscribeOnBackgroundThread(this);
        _httpClientFactory = httpClientFactory;
        _calendarRepository = new CalendarRepository(httpClientFactory);
        // The day is pinned to 1, so AddMonths in NextMonth and PreviousMonth never has to clamp a
        // short month.
        Month = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
        // This call is not awaited, so the constructor returns before the events arrive, and
        // Events stays null until GetEvents sets it.
        GetEvents();
    }

    public BindableCollection<CalendarEventDto> Events
    {
        get => _events;
        set
        {
            if (Equals(_events, value)) return;
            _events = value;
            OnPropertyChanged(new PropertyChangedEventArgs(nameof(Events)));
        }
    }

    /// <summary>
    /// The first day of the month shown.
    /// </summary>
    public DateTime Month
    {
        get => _month;
        set
        {
            if (_month == value) return;
            _month = value;
            OnPropertyChanged(new PropertyChangedEventArgs(nameof(Month)));
            // MonthName is derived from Month, so it is raised here as well so that the heading
            // refreshes.
            OnPropertyChanged(new PropertyChangedEventArgs(nameof(MonthName)));
        }
    }

    public string MonthName => Month.ToString("MMMM yyyy");

    public async Task AddEvent()
    {
        await _windowManager.ShowDialogAsync(
            new CalendarEventDetailViewModel(_eventAggregator, _windowManager, _httpClientFactory), null,
            SetOwnerToThis());
    }

    public async Task CloseWindow()
    {
        await TryCloseAsync();
    }

    public async Task HandleAsync(string message, CancellationToken cancellationToken)
    {
        // Other strings are ignored, and the reload covers whatever month is shown at that point.
        if (message == "CalendarEventUpdated") await GetEvents();
    }

    public async Task NextMonth()
    {
        Month = Month.AddMonths(1);
        await GetEvents();
    }

    public async Task PreviousMonth()
    {
        Month = Month.AddMonths(-1);
        await GetEvents();
    }

    public async Task ShowEventDetail(CalendarEventDto calendarEvent)
    {
        if (calendarEvent == null) return;
        await _windowManager.ShowDialogAsync(
            new CalendarEventDetailViewModel(calendarEvent.EventId, _eventAggregator, _windowManager, _httpClientFactory),
            null, SetOwnerToThis());
    }

    private async Task GetEvents()
    {
        try
        {
            var events = await _calendarRepository.GetEvents(AppState.CurrentUser.LocationId, Month.Month, Month.Year);
            // A null result becomes an empty collection, so the view clears instead of keeping the
            // previous month's events.
            Events = new BindableCollection<CalendarEventDto>(events ?? new List<CalendarEventDto>());
        }
        catch (AppException e)
        {
            // Only AppException is caught, and on that path Events keeps its previous contents.
            NotificationHandler.ShowNotification("Unable to Load Calendar", e.Message, NotificationType.Error);
        }
    }

    private dynamic SetOwnerToThis()
    {
        dynamic settings = new ExpandoObject();
        // If the view is not a Window, Owner is null and the dialog opens without an owner.
        settings.Owner = GetView() as Window;
        return settings;
    }
}
