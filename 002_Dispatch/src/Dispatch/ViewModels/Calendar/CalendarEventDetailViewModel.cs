/*
 * Backs a window that shows, edits, creates or deletes one calendar event. The view model holds a
 * CalendarEventDto and splits its single EventDateTime into a separate date and a nullable time
 * for binding. When the user saves, it joins them back together, creates or updates the event
 * through CalendarRepository, publishes "CalendarEventUpdated" and closes. The reminder and
 * start-time pickers are dialogs that open and close through bound flags, and each bound method
 * name must match the name used in the XAML. Failures appear as notifications in the area named
 * CalendarEventDetailNotificationArea.
 */
using System;
using System.Dynamic;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows;
using Caliburn.Micro;
using Common.DTOs.Calendar;
using Dispatch.Classes;
using Dispatch.Exceptions;
using Dispatch.Extensions;
using Dispatch.Services;
using Dispatch.Static;
using Notification.Wpf;
using System.Runtime.CompilerServices;

namespace Dispatch.ViewModels.Calendar {
public class CalendarEventDetailViewModel : Screen {
#region Constructor
	
	/// <summary>
	/// Edit mode: the constructor calls GetEvent without awaiting it, so it returns before the load
	/// finishes, and Event stays null until the repository answers.
	/// </summary>
	public CalendarEventDetailViewModel(int eventId, IEventAggregator eventAggregator, IWindowManager windowManager,
		IHttpClientFactory httpClientFactory) {
		_eventAggregator = eventAggregator;
		_windowManager = windowManager;
		_calendarRepository = new CalendarRepository(httpClientFactory);

		GetEvent(eventId);
	}

	public CalendarEventDetailViewModel(IEventAggregator eventAggregator, IWindowManager windowManager, IHttpClientFactory httpClientFactory) {
		_eventAggregator = eventAggregator;
		_windowManager = windowManager;
		_calendarRepository = new CalendarRepository(httpClientFactory);
		_httpClientFactory = httpClientFactory;

		// Being new makes Save call Create instead of Update and hides the Delete button through
		// CanDeleteEvent.
		_isNew = true;
		EventDate = DateTime.Today;
		// The new event starts with the current user's location and with no owner, so it is not
		// personal.
		Event = new CalendarEventDto {
			LocationId = AppState.CurrentUser.LocationId
		};
	}
	
	#endregion
	
	// Set binding Names - `CanDeleteEvent` will show/hide the Delete button
	
	#region Public Bound Properties
	public bool CanDeleteEvent => !_isNew;
	/// <summary>
	/// The reminder default needs either a time or the all-day flag, because
	/// OpenReminderDateTimeDialog reads EventTime.Value for timed events.
	/// </summary>
	public bool CanOpenReminderDateTimeDialog => EventTime.HasValue || IsAllDayCheckboxChecked; // If no Time, then All Day Event
	
	public CalendarEventDto Event {
		get => _event;
		set {
			if (Equals(_event, value)) return;
			_event = value;
			NotifyOfPropertyChange();
		}
	}
	
	public DateTime EventDate {
		get => _eventDate;
		set {
			if (Equals(_eventDate, value)) return;
			_eventDate = value;
			NotifyOfPropertyChange();
		}
	}
	
	public DateTime? EventTime {
		get => _eventTime;
		set {
			if (Equals(_eventTime, value)) return;
			_eventTime = value;
			// Setting or clearing the time changes whether the reminder button is enabled, so the
			// view is told to check it again.
			NotifyOfPropertyChange(() => CanOpenReminderDateTimeDialog); // Because we now have Time
			NotifyOfPropertyChange();
		}
	}

	public bool EventTimeEnabled {
		get => _eventTimeEnabled;
		set {
			if (_eventTimeEnabled == value) return;
			_eventTimeEnabled = value;
			NotifyOfPropertyChange();
		}
	}
    
    public bool IsAllDayCheckboxChecked {
	    get => _isAllDayCheckboxChecked;
		set {
	        if (_isAllDayCheckboxChecked == value) return;
	        _isAllDayCheckboxChecked = value;
		    NotifyOfPropertyChange(() => CanOpenReminderDateTimeDialog);
	        NotifyOfPropertyChange();
		}
	}
    
    public bool PersonalEvent {
        get => _personalEvent;
        set {
            if (_personalEvent == value) return;
            _personalEvent = value;
            NotifyOfPropertyChange();
        }
    }
    
    public DateTime ReminderDate {
	    get => _reminderDate;
	    set {
	        if (_reminderDate == value) return;
	        _reminderDate = value;
	        NotifyOfPropertyChange();
	    }
	}
    
    public bool ReminderDateTimeDialogIsOpen {
        get => _reminderDateTimeDialogIsOpen;
        set {
            if (_reminderDateTimeDialogIsOpen == value) return;
            _reminderDateTimeDialogIsOpen = value;
            NotifyOfPropertyChange();
        }
    }
    
    public DateTime ReminderTime {
        get => _reminderTime;
        set {
            if (_reminderTime == value) return;
            _reminderTime = value;
            NotifyOfPropertyChange();
        }
    }
    
    public bool StartTimeDialogIsOpen {
        get => _startTimeDialogIsOpen;
        set {
            if (_startTimeDialogIsOpen == value) return;
            _startTimeDialogIsOpen = value;
            NotifyOfPropertyChange();
        }
    }
	#endregion

#region Bound Methods
	
	// Method Names Match `name` in XAML
	
	public async Task CloseWindow() {
		await TryCloseAsync();
	}
	
	/// <summary>
	/// The event is removed only after the modal dialog confirms; if Delete returns false, the
	/// window stays open and nothing is shown.
	/// </summary>
	public async Task DeleteEvent() {
		if (await ConfirmDeletion()) {
			try {
				if (await _calendarRepository.Delete(Event.EventId)) {
					await _eventAggregator.PublishOnUIThreadAsync("CalendarEventUpdated");
					await TryCloseAsync();
				}
			} catch (Exception e) {
				NotificationHandler.ShowNotification("Unable to Delete Event", e.Message, NotificationType.Error,
					"CalendarEventDetailNotificationArea");
			}
		}
	}
	
	public void IsAllDayChecked() {
		EventTime = null; // If someone leaves time and then chances 'All Day Event', remove this time from Event
		// Disables the time picker while the event is all-day.
		EventTimeEnabled = false;
		IsAllDayCheckboxChecked = true;
	}
	
	/// <summary>
	/// The time stays null until the user picks one, so after unchecking, the reminder button stays
	/// disabled until a time is set.
	/// </summary>
	public void IsAllDayUnchecked() {
		EventTimeEnabled = true;
		IsAllDayCheckboxChecked = false;
	}
	
	/// <summary>
	/// Seeds the dialog from the stored reminder if there is one; otherwise it uses the event day.
	/// For example, date D with time 14:30:00 gives a reminder of D at 14:30:00, and an all-day
	/// event gives D at midnight.
	/// </summary>
	public void OpenReminderDateTimeDialog() {
		if (Event.RemindDateTime == null) {
			if (Event.IsAllDayEvent) {
		        // For All Day Events, only Date is important, so set Time to midnight
		        (ReminderDate, ReminderTime) = TimeHelper.DateAndTimeFromDate(new DateTime(EventDate.Year, EventDate.Month, EventDate.Day, 0, 0, 0));
			} else {
				(ReminderDate, ReminderTime) = TimeHelper.DateAndTimeFromDate(new DateTime(EventDate.Year, EventDate.Month, EventDate.Day,
					EventTime!.Value.Hour, EventTime!.Value.Minute, EventTime!.Value.Second));
			}
		} else {
			(ReminderDate, ReminderTime) = TimeHelper.DateAndTimeFromDate(Event.RemindDateTime);
		}
		
		// The flag is set last, so the dialog opens already showing the seeded values.
		ReminderDateTimeDialogIsOpen = true;
	}
	
	public void OpenTimeDialog() {
		// Reloads the picker from the event's stored moment, which replaces any unsaved EventTime.
		EventTime = Event.EventDateTime;
		StartTimeDialogIsOpen = true;
	}
	
	public void PersonalEventChecked() {
		Event.UserId = AppState.CurrentUser.UserId; // This sets Creator as User strictly referenced by this event
	}
	
	public void PersonalEventUnchecked() {
		Event.UserId = null;
	}
	
	/// <summary>
	/// Event.RemindDateTime is left unchanged, so the next open seeds the dialog again from the
	/// event.
	/// </summary>
	public void ReminderDateTimeDialogCancel() {
		ReminderDateTimeDialogIsOpen = false;
	}
	
	public void ReminderDateTimeDialogSave() {
		ReminderDateTimeDialogIsOpen = false;
		// The reminder is written to the event only here, joining the picked date and time.
		Event.RemindDateTime = TimeHelper.DateTimeFromDateAndTime(ReminderDate, ReminderTime);
	}
	
	public async Task Save() {
		// If IsAllDayEvent then EventTime is null and set to midnight for `fake` time based on Event.EventDateTime
		Event.EventDateTime = TimeHelper.DateTimeFromDateAndTime(EventDate, EventTime ?? new DateTime(EventDate.Year, EventDate.Month, EventDate.Day, 0, 0, 0));

		if (Event.RemindDateTime == null) {
			// With no reminder chosen, the reminder falls on the event moment itself.
			Event.RemindDateTime = Event.EventDateTime;
		}

		bool result;

		try {
			if (_isNew) {
				// Create returns a number, and only a value above zero counts as success.
				result = await _calendarRepository.Create(Event) > 0;
			} else {
				result = await _calendarRepository.Update(Event);
			}
		} catch (AppException e) {
			NotificationHandler.ShowNotification("Unable to Save Event", e.Message, NotificationType.Error,
				"CalendarEventDetailNotificationArea");
			return;
		}


		// A false result leaves the window open with no message.
		if (result) {
			await _eventAggregator.PublishOnUIThreadAsync("CalendarEventUpdated");
			await TryCloseAsync();
		}
	}
	
	/// <summary>
	/// Both start-time handlers only close the dialog, and neither reverts EventTime.
	/// </summary>
	public void StartTimeDialogCancel() {
		StartTimeDialogIsOpen = false;
	}
	
	public void StartTimeDialogSave() {
		StartTimeDialogIsOpen = false;
	}

	#endregion

#region Private Methods

	// This opens a modal dialog to confirm the deletion
	private async Task<bool> ConfirmDeletion() {
		var confirmation = new ConfirmationDialogViewModel("Delete this event?", "Delete", "Cancel", "");
		
		// ShowDialogAsync yields a nullable bool, so closing the dialog without a choice (null)
		// counts as not confirmed.
		return await _windowManager.ShowDialogAsync(confirmation, null, SetOwnerToThis()) == true;
	}
	
	private async Task GetEvent(int eventId) {
		try {
			Event = await _calendarRepository.Get(eventId);
			// An event counts as personal when it has an owning user.
			PersonalEvent = Event.UserId.HasValue;
			(EventDate, EventTime) = TimeHelper.DateAndTimeFromDate(Event.EventDateTime); // Set two date fields today for binding
			if (Event.IsAllDayEvent) {
				// For some reason ^^ does not process the Time, so explictly setting null if IsAllDayEvent.
				EventTime = null;
			}
		} catch (AppException e) {
			NotificationHandler.ShowNotification("Unable to Load Event", e.Message, NotificationType.Error,
				"CalendarEventDetailNotificationArea");
		}
	}
	
	/// <summary>
	/// Builds the dynamic settings bag with Owner set to this view's window; if the view is not a
	/// Window, Owner is null.
	/// </summary>
	private dynamic SetOwnerToThis() {
		dynamic settings = new ExpandoObject();
		settings.Owner = GetView() as Window;
		return settings;
	}
    
    #endregion
    
    #region Private Fields
    // Set default state
    private bool _isNew;
    private readonly IHttpClientFactory _httpClientFactory;
    private readonly CalendarRepository _calendarRepository;
    private readonly IEventAggregator _eventAggregator;
    private readonly IWindowManager _windowManager;
    
	private CalendarEventDto _event;
	private DateTime _eventDate;
	private DateTime? _eventTime;
    /// <summary>
    /// Starts true so the time picker is enabled until all-day is checked.
    /// </summary>
    private bool _eventTimeEnabled = true;
    private bool _isAllDayCheckboxChecked;
    private bool _personalEvent;
    private DateTime _reminderDate;
    private bool _reminderDateTimeDialogIsOpen;
    private DateTime _reminderTime;
    private bool _startTimeDialogIsOpen;
    
	#endregion
}
}
