/*
 * Backs the detail window for a single tow request. It loads the request and its notes through
 * HTTP repositories, exposes bindable fields and the state of four date/time pickers, and saves
 * edits. Save validates the model, then runs ProcessStatusChange. That step compares the status
 * captured at load with the edited status to stamp or clear times, drop the driver, edit or post
 * Slack messages and optionally create a tow with a vehicle processing entry. Only after that is
 * the request mapped and updated, and refresh events are published. Note lists are reloaded
 * whenever an AppEvent for TowRequestNote reaches HandleAsync.
 */
using AutoMapper;
using Caliburn.Micro;
using Common.Classes;
using Dispatch.Classes;
using Dispatch.Exceptions;
using Dispatch.Extensions;
using Dispatch.Models;
using Dispatch.Models.Deleted_Record;
using Dispatch.Models.Tow_Request;
using Dispatch.Providers;
using Dispatch.Services;
using Dispatch.Static;
using Dispatch.Validation;
using Dispatch.ViewModels.ChangeLog;
using Dispatch.ViewModels.Tow;
using Notification.Wpf;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;

namespace Dispatch.ViewModels.TowRequest;

/// <summary>
/// A Caliburn Screen that also handles AppEvent messages. The constructor subscribes it to the
/// event aggregator and OnScreenClosing unsubscribes it.
/// </summary>
public class TowRequestDetailViewModel : Screen, IHandle<AppEvent>
{
    private readonly DeletedRecordRepository _deletedRecordRepository;
    private readonly IEventAggregator _eventAggregator;
    private readonly IHttpClientFactory _httpClientFactory;
    private readonly IMapper _mapper;
    private readonly TowRepository _towRepository;
    private readonly TowRequestRepository _towRequestRepository;
    private readonly UserRepository _userRepository;
    private readonly VehicleProcessingRepository _vehicleProcessingRepository;
    private readonly IWindowManager _windowManager;
    /// <summary>
    /// Status as it was when the request was loaded, set only in GetTowRequest. ProcessStatusChange
    /// compares it with the edited status, and Save uses it to detect a fresh transition into
    /// Towed.
    /// </summary>
    private TowRequestStatus _oldStatus;
    /// <summary>
    /// The three providers are created empty. GetTowRequest later gives AddressProvider the account
    /// id and DriverProvider the location, and MakeLostFocus feeds VehicleModelProvider.
    /// </summary>
    private AddressProvider addressProvider = new();
    /// <summary>
    /// CallTypeChanged and both Slack message builders compare CallType with "MANAGEMENT" exactly.
    /// Any other value, including "RESIDENT", is treated as a resident call.
    /// </summary>
    private BindableCollection<string> callTypes = ["MANAGEMENT", "RESIDENT"];
    /// <summary>
    /// Each Date/Time pair below is an editing buffer for one picker dialog. Open… fills it from
    /// the model, and only the matching …Save writes it back, so Cancel leaves the model untouched.
    /// </summary>
    private DateTime completedDate;
    private bool completedDateTimeDialogIsOpen;
    private DateTime completedTime;
    private DriverProvider driverProvider = new();
    private DateTime enteredDate;
    private bool enteredDateTimeDialogIsOpen;
    private DateTime enteredTime;
    private DateTime futureDate;
    private bool futureDateTimeDialogIsOpen;
    private DateTime futureTime;
    /// <summary>
    /// Changed only by CallTypeChanged, so it stays false after load until the user changes the
    /// call type.
    /// </summary>
    private bool reasonTextboxVisible;
    private string screenTitle;
    private List<TowRequestStatusItem> statuses;
    private DateTime stickeredDate;
    private bool stickeredDateTimeDialogIsOpen;
    private DateTime stickeredTime;
    /// <summary>
    /// Null until GetTowRequest finishes, and stays null if loading fails. Most methods below
    /// dereference it without checking.
    /// </summary>
    private TowRequestDetailModel towRequest;
    private BindableCollection<TowRequestNoteModel> towRequestNotes;
    private VehicleModelProvider vehicleModelProvider = new();

    /// <summary>
    /// Builds each repository from the same HTTP client factory. GetTowRequest is started without
    /// being awaited, so the constructor returns while the request is still loading.
    /// </summary>
    public TowRequestDetailViewModel(int id, IWindowManager windowManager, IEventAggregator eventAggregator, IMapper mapper, IHttpClientFactory httpClientFactory)
    {
        _windowManager = windowManager;
        _eventAggregator = eventAggregator;
        // Subscribing on a background thread means HandleAsync runs off the UI thread.
        _eventAggregator.SubscribeOnBackgroundThread(this);
        _mapper = mapper;
        _httpClientFactory = httpClientFactory;
        _towRequestRepository = new TowRequestRepository(httpClientFactory);
        _towRepository = new TowRepository(httpClientFactory);
        _userRepository = new UserRepository(httpClientFactory);
        _deletedRecordRepository = new DeletedRecordRepository(httpClientFactory);
        _vehicleProcessingRepository = new VehicleProcessingRepository(httpClientFactory);

        // Fills Statuses synchronously, so the status list exists before the request and its
        // status arrive.
        Initialize();

        GetTowRequest(id);
    }

    /// <summary>
    /// Every setter below returns early when the new value equals the current one, so bindings are
    /// only notified of real changes. For reference types this is reference equality unless the
    /// type overrides Equals.
    /// </summary>
    public AddressProvider AddressProvider
    {
        get => this.addressProvider;
        set
        {
            if (Equals(this.addressProvider, value))
            {
                return;
            }

            this.addressProvider = value;
            this.OnPropertyChanged();
        }
    }

    public BindableCollection<string> CallTypes
    {
        get => this.callTypes;
        set
        {
            if (Equals(this.callTypes, value))
            {
                return;
            }

            this.callTypes = value;
            this.OnPropertyChanged();
        }
    }

    /// <summary>
    /// Caliburn.Micro pairs a Can… property with the ViewTow action as its guard. It is true only
    /// once a request is loaded and linked to a tow.
    /// </summary>
    public bool CanViewTow => this.TowRequest?.TowId != null;

    public DateTime CompletedDate
    {
        get => this.completedDate;
        set
        {
            if (Equals(this.completedDate, value))
            {
                return;
            }

            this.completedDate = value;
            this.OnPropertyChanged();
        }
    }

    public bool CompletedDateTimeDialogIsOpen
    {
        get => this.completedDateTimeDialogIsOpen;
        set
        {
            if (this.completedDateTimeDialogIsOpen == value)
            {
                return;
            }

            this.completedDateTimeDialogIsOpen = value;
            this.OnPropertyChanged();
        }
    }

    public DateTime CompletedTime
    {
        get => this.completedTime;
        set
        {
            if (Equals(this.completedTime, value))
            {
                return;
            }

            this.completedTime = value;
            this.OnPropertyChanged();
        }
    }

    public DriverProvider DriverProvider
    {
        get => this.driverProvider;
        set
        {
            if (Equals(this.driverProvider, value))
            {
                return;
            }

            this.driverProvider = value;
            this.OnPropertyChanged();
        }
    }

    public DateTime EnteredDate
    {
        get => this.enteredDate;
        set
        {
            if (Equals(this.enteredDate, value))
            {
                return;
            }

            this.enteredDate = value;
            this.OnPropertyChanged();
        }
    }

    public bool EnteredDateTimeDialogIsOpen
    {
        get => this.enteredDateTimeDialogIsOpen;
        set
        {
            if (this.enteredDateTimeDialogIsOpen == value)
            {
                return;
            }

            this.enteredDateTimeDialogIsOpen = value;
            this.OnPropertyChanged();
        }
    }

    public DateTime EnteredTime
    {
        get => this.enteredTime;
        set
        {
            if (Equals(this.enteredTime, value))
            {
                return;
            }

            this.enteredTime = value;
            this.OnPropertyChanged();
        }
    }

    public DateTime FutureDate
    {
        get => this.futureDate;
        set
        {
            if (Equals(this.futureDate, value))
            {
                return;
            }

            this.futureDate = value;
            this.OnPropertyChanged();
        }
    }

    public bool FutureDateTimeDialogIsOpen
    {
        get => this.futureDateTimeDialogIsOpen;
        set
        {
            if (this.futureDateTimeDialogIsOpen == value)
            {
                return;
            }

            this.futureDateTimeDialogIsOpen = value;
            this.OnPropertyChanged();
        }
    }

    public DateTime FutureTime
    {
        get => this.futureTime;
        set
        {
            if (Equals(this.futureTime, value))
            {
                return;
            }

            this.futureTime = value;
            this.OnPropertyChanged();
        }
    }

    public bool ReasonTextboxVisible
    {
        get => this.reasonTextboxVisible;
        set
        {
            if (this.reasonTextboxVisible == value)
            {
                return;
            }

            this.reasonTextboxVisible = value;
            this.OnPropertyChanged();
        }
    }

    public string ScreenTitle
    {
        get => this.screenTitle;
        set
        {
            // Ordinal comparison, so a change in letter case alone counts as a new title and
            // raises a notification.
            if (string.Equals(this.screenTitle, value, StringComparison.Ordinal))
            {
                return;
            }

            this.screenTitle = value;
            this.OnPropertyChanged();
        }
    }

    public List<TowRequestStatusItem> Statuses
    {
        get => this.statuses;
        set
        {
            if (Equals(this.statuses, value))
            {
                return;
            }

            this.statuses = value;
            this.OnPropertyChanged();
        }
    }

    public DateTime StickeredDate
    {
        get => this.stickeredDate;
        set
        {
            if (Equals(this.stickeredDate, value))
            {
                return;
            }

            this.stickeredDate = value;
            this.OnPropertyChanged();
        }
    }

    public bool StickeredDateTimeDialogIsOpen
    {
        get => this.stickeredDateTimeDialogIsOpen;
        set
        {
            if (this.stickeredDateTimeDialogIsOpen == value)
            {
                return;
            }

            this.stickeredDateTimeDialogIsOpen = value;
            this.OnPropertyChanged();
        }
    }

    public DateTime StickeredTime
    {
        get => this.stickeredTime;
        set
        {
            if (Equals(this.stickeredTime, value))
            {
                return;
            }

            this.stickeredTime = value;
            this.OnPropertyChanged();
        }
    }

    public TowRequestDetailModel TowRequest
    {
        get => this.towRequest;
        set
        {
            if (Equals(this.towRequest, value))
            {
                return;
            }

            this.towRequest = value;
            // Replacing the whole model also changes the result of CanViewTow, so that guard is
            // re-raised along with TowRequest itself.
            this.OnPropertyChanged(nameof(CanViewTow));
            this.OnPropertyChanged();
        }
    }

    public BindableCollection<TowRequestNoteModel> TowRequestNotes
    {
        get => this.towRequestNotes;
        set
        {
            if (Equals(this.towRequestNotes, value))
            {
                return;
            }

            this.towRequestNotes = value;
            this.OnPropertyChanged();
        }
    }

    public VehicleModelProvider VehicleModelProvider
    {
        get => this.vehicleModelProvider;
        set
        {
            if (Equals(this.vehicleModelProvider, value))
            {
                return;
            }

            this.vehicleModelProvider = value;
            this.OnPropertyChanged();
        }
    }

    /// <summary>
    /// Opens the note editor for this request id. The note list is not reloaded here; it refreshes
    /// only when a TowRequestNote AppEvent reaches HandleAsync.
    /// </summary>
    public async Task AddNote()
    {
        await _windowManager.ShowDialogAsync(new TowRequestNoteViewModel(this.TowRequest.TowRequestId, _eventAggregator, _httpClientFactory), null, SetOwnerToThis());
    }

    /// <summary>
    /// Shows the reason box only for "MANAGEMENT". Every other call type hides it.
    /// </summary>
    public void CallTypeChanged() => ReasonTextboxVisible = this.TowRequest.CallType == "MANAGEMENT";

    /// <summary>
    ///     This will open a change log for the given <see cref="Dispatch.Models.TowRequest" />.
    /// </summary>
    public async Task ChangeLog()
    {
        // Returns silently while the request is not yet loaded or failed to load.
        if (this.TowRequest == null)
        {
            return;
        }

        await _windowManager.ShowDialogAsync(new ChangeLogViewModel(nameof(TowRequest), this.TowRequest.TowRequestId, _httpClientFactory), null, SetOwnerToThis());
    }

    /// <summary>
    /// Removing the sticker time also steps the status back. It becomes Assigned when a driver is
    /// set, otherwise Unassigned. For example, a Stickered request with a driver becomes Assigned
    /// with no sticker time.
    /// </summary>
    public void ClearStickeredTime()
    {
        this.TowRequest.TimeStickered = null;
        this.TowRequest.RequestStatus = this.TowRequest.Driver != null ? (int)TowRequestStatus.Assigned : (int)TowRequestStatus.Unassigned;
    }

    /// <summary>
    /// Passing false as the dialog result closes the screen without reporting success to whoever
    /// opened it.
    /// </summary>
    public async Task CloseWindow() => await TryCloseAsync(false);

    public void CompletedDateTimeDialogCancel() => CompletedDateTimeDialogIsOpen = false;

    /// <summary>
    /// Closes the picker first, then combines the chosen date and time into one value on the model.
    /// </summary>
    public void CompletedDateTimeDialogSave()
    {
        CompletedDateTimeDialogIsOpen = false;
        this.TowRequest.TimeCompleted = TimeHelper.DateTimeFromDateAndTime(CompletedDate, CompletedTime);
    }

    /// <summary>
    /// ShowDialogAsync returns a nullable bool. Only an explicit true deletes; Cancel or closing
    /// the dialog (false or null) does nothing.
    /// </summary>
    public async Task Delete()
    {
        var result = await _windowManager.ShowDialogAsync(new ConfirmationDialogViewModel("Delete this tow request?", "Delete", "Cancel"), null, SetOwnerToThis());
        if (result == true)
        {
            // Started without being awaited, so Delete returns before the deletion finishes. Its
            // outcome shows up only as a notification or the window closing.
            DeleteRequest();
        }
    }

    /// <summary>
    /// A cleared driver forces Unassigned from any status; for example, Towed with no driver
    /// becomes Unassigned. A set driver only promotes Unassigned to Assigned and leaves every other
    /// status alone.
    /// </summary>
    public void DriverLostFocus()
    {
        if (this.TowRequest.Driver == null)
        {
            this.TowRequest.RequestStatus = (int)TowRequestStatus.Unassigned;
        }
        else
        {
            if (this.TowRequest.RequestStatus == (int)TowRequestStatus.Unassigned)
            {
                this.TowRequest.RequestStatus = (int)TowRequestStatus.Assigned;
            }
        }

        // The status is changed on the model object itself, so TowRequest is re-announced to make
        // bindings read the new status.
        NotifyOfPropertyChange(nameof(this.TowRequest));
    }

    public void EnteredDateTimeDialogCancel() => EnteredDateTimeDialogIsOpen = false;

    public void EnteredDateTimeDialogSave()
    {
        EnteredDateTimeDialogIsOpen = false;
        this.TowRequest.TimeCalled = TimeHelper.DateTimeFromDateAndTime(EnteredDate, EnteredTime);
    }

    public void FutureDateTimeDialogCancel() => FutureDateTimeDialogIsOpen = false;

    public void FutureDateTimeDialogSave()
    {
        FutureDateTimeDialogIsOpen = false;
        this.TowRequest.FutureDateTime = TimeHelper.DateTimeFromDateAndTime(FutureDate, FutureTime);
    }

    /// <summary>
    /// Ignores every entity except TowRequestNote. Because of the background subscription, GetNotes
    /// runs off the UI thread here.
    /// </summary>
    public async Task HandleAsync(AppEvent message, CancellationToken cancellationToken)
    {
        if (message.Entity == Entity.TowRequestNote)
        {
            await GetNotes();
        }
    }

    /// <summary>
    /// Passes the typed make to VehicleModelProvider so it can work from it. A blank make leaves
    /// the provider's previous make in place.
    /// </summary>
    public void MakeLostFocus()
    {
        if (string.IsNullOrWhiteSpace(this.TowRequest.VehicleMake))
        {
            return;
        }

        VehicleModelProvider.VehicleMake = this.TowRequest.VehicleMake;
    }

    /// <summary>
    /// Stops HandleAsync from receiving further events for this screen.
    /// </summary>
    public void OnScreenClosing()
    {
        _eventAggregator.Unsubscribe(this);
    }

    /// <summary>
    /// Splits the model's current value into the date and time buffers before opening, so the
    /// picker starts at the stored value.
    /// </summary>
    public void OpenCompletedDateTimeDialog()
    {
        (CompletedDate, CompletedTime) = TimeHelper.DateAndTimeFromDate(this.TowRequest.TimeCompleted);
        CompletedDateTimeDialogIsOpen = true;
    }

    public void OpenEnteredDateTimeDialog()
    {
        (EnteredDate, EnteredTime) = TimeHelper.DateAndTimeFromDate(this.TowRequest.TimeCalled);
        EnteredDateTimeDialogIsOpen = true;
    }

    public void OpenFutureDateTimeDialog()
    {
        (FutureDate, FutureTime) = TimeHelper.DateAndTimeFromDate(this.TowRequest.FutureDateTime);
        FutureDateTimeDialogIsOpen = true;
    }

    public void OpenStickeredDateTimeDialog()
    {
        (StickeredDate, StickeredTime) = TimeHelper.DateAndTimeFromDate(this.TowRequest.TimeStickered);
        StickeredDateTimeDialogIsOpen = true;
    }

    /// <summary>
    /// Sends the request as a brand new Slack message. UpdateSlackMessage, by contrast, edits the
    /// original message found by its timestamp. The returned message identifier is discarded, so
    /// SlackTimestamp still points at the original.
    /// </summary>
    public async Task RepostToSlack()
    {
        // No owner window is passed here, unlike the dialogs opened with SetOwnerToThis.
        var confirmation = await _windowManager.ShowDialogAsync(new ConfirmationDialogViewModel("Repost tow request on Slack?", "Yes", "No"), null, null);
        // A null result, from closing the dialog, counts as No.
        if (!confirmation.GetValueOrDefault())
        {
            return;
        }

        var callTypePrefix = this.TowRequest.CallType == "MANAGEMENT" ? "MGMT CALL:" : "RESIDENT CALL:";

        var stickerHoursFuture = string.Empty;
        // StickerOnly takes precedence, so FutureDateTime is left out of the message when both are
        // set.
        if (this.TowRequest.StickerOnly)
        {
            stickerHoursFuture = $"* STICKER FOR {this.TowRequest.StickerHours} HOURS * ";
        }
        else if (this.TowRequest.FutureDateTime != null)
        {
            // Produces text such as "* TOW AFTER 03/07 @ 02:30 PM * ". The "/" follows the current
            // culture's date separator.
            stickerHoursFuture = $"* TOW AFTER {this.TowRequest.FutureDateTime.Value:MM/dd @ hh:mm tt} * ";
        }

        // The property city is added after the address only when ELocatorId is null.
        var propertyCityAddress = this.TowRequest.ELocatorId == null ? ", " + this.TowRequest.Account.PropertyCity : string.Empty;
        stickerHoursFuture += $"{callTypePrefix} {this.TowRequest.Account.PropertyName} - {this.TowRequest.Address}{propertyCityAddress} - {this.TowRequest.Location} - {this.TowRequest.VehicleFull} - {this.TowRequest.Reason} - Per {this.TowRequest.CallerName} {this.TowRequest.CallerPhone}";

        // Mentions the assigned driver by Slack user id when one is known. Otherwise it falls back
        // to a channel-wide mention.
        if (this.TowRequest.Driver != null && !string.IsNullOrWhiteSpace(this.TowRequest.Driver.SlackId))
        {
            stickerHoursFuture += " <@" + this.TowRequest.Driver.SlackId + ">";
        }
        else
        {
            stickerHoursFuture += " <!channel>";
        }

        // Slack settings are looked up per location. Without them nothing is sent and the user is
        // told an admin must enter the token.
        var defaultValues = AppState.GetDefaultValues(this.TowRequest.LocationId);

        if (defaultValues == null)
        {
            NotificationHandler.ShowNotification("Unable to Send to Slack", "Slack Token needs to be entered. An admin will need to do this.", NotificationType.Warning);
            return;
        }

        var slackClient = new SlackClient(defaultValues.SlackToken);
        var (result, _) = await slackClient.PostMessageAsync(defaultValues.SlackTowRequestChannel, stickerHoursFuture);
        if (!result)
        {
            NotificationHandler.ShowNotification("Unable to Repost to Slack", "Slack Client returned false.", NotificationType.Warning);
        }
    }

    /// <summary>
    /// Validation failure stops everything. After that, ProcessStatusChange runs before the Update
    /// call, so any Slack edits and tow creation it does have already happened even if the update
    /// then fails.
    /// </summary>
    public async Task Save()
    {
        if (!await ValidationHelper.Validate(_windowManager, new TowRequestValidator(), this.TowRequest))
        {
            return;
        }

        // May change TimeCompleted, CompletedBy, TimeStickered, Driver and TowId, which is why it
        // runs before the model is mapped.
        await ProcessStatusChange();

        // Copies the user picked in the UI into the id field, so the mapped update model carries
        // that id.
        if (this.TowRequest.EnteredByNavigation != null)
        {
            this.TowRequest.EnteredBy = this.TowRequest.EnteredByNavigation.UserId;
        }

        // This runs after SetCompletedTime. When a completed-by user is selected, its id replaces
        // the current user's id stamped there. When SetCompletedTime(null) cleared the navigation,
        // CompletedBy stays null.
        if (this.TowRequest.CompletedByNavigation != null)
        {
            this.TowRequest.CompletedBy = this.TowRequest.CompletedByNavigation.UserId;
        }

        var towRequest = _mapper.Map<TowRequestCreateUpdateModel>(this.TowRequest);

        try
        {
            var result = await _towRequestRepository.Update(towRequest);
            if (result)
            {
                // Two refresh requests for tow request lists. The ClientEvent also carries the
                // request's location.
                await _eventAggregator.PublishOnBackgroundThreadAsync(new AppEvent { Action = ActionType.RefreshList, Entity = Entity.TowRequest });

                await _eventAggregator.PublishOnBackgroundThreadAsync(new ClientEvent { Action = ActionType.RefreshList, Entity = Entity.TowRequest, Locations = [towRequest.LocationId] });

                // A fresh transition into Towed closes with a true result. The close with false
                // below then runs in every successful save, this case included.
                if (_oldStatus != TowRequestStatus.Towed && this.TowRequest.RequestStatus == (int)TowRequestStatus.Towed)
                {
                    await TryCloseAsync(true);
                }

                await TryCloseAsync(false);
            }
            else
            {
                // A false result keeps the window open with its edits, and the error appears in
                // the window's own notification area.
                NotificationHandler.ShowNotification("Unable to Update Tow Request", "See log for details.", NotificationType.Error, "TowRequestDetailNotificationArea");
            }
        }
        catch (AppException appException)
        {
            NotificationHandler.ShowNotification("Unable to Update Tow Request", appException.Message, NotificationType.Error);
        }
    }

    /// <summary>
    /// Ignores a null selection and otherwise opens the editor on the existing note.
    /// </summary>
    public async Task ShowNoteDetail(TowRequestNoteModel note)
    {
        if (note == null)
        {
            return;
        }

        await _windowManager.ShowDialogAsync(new TowRequestNoteViewModel(note, _windowManager, _eventAggregator, _httpClientFactory), null, SetOwnerToThis());
    }

    /// <summary>
    /// Picking Stickered with no sticker time pre-fills one from the current time rounded by
    /// TimeHelper. An existing time is kept. When the loaded status differed and was Unassigned,
    /// Assigned, Cancelled, GOA, Moved or Towed, Save then replaces this value with DateTime.Now in
    /// ProcessStatusChange.
    /// </summary>
    public void StatusSelectionChanged()
    {
        if (this.TowRequest.RequestStatus == (int)TowRequestStatus.Stickered)
        {
            if (this.TowRequest.TimeStickered == null)
            {
                this.TowRequest.TimeStickered = TimeHelper.RoundUp(DateTime.Now, 5);
            }
        }
    }

    public void StickeredDateTimeDialogCancel() => StickeredDateTimeDialogIsOpen = false;

    public void StickeredDateTimeDialogSave()
    {
        StickeredDateTimeDialogIsOpen = false;
        this.TowRequest.TimeStickered = TimeHelper.DateTimeFromDateAndTime(StickeredDate, StickeredTime);
    }

    /// <summary>
    /// Opens the linked tow in a separate non-modal window owned by this one.
    /// </summary>
    public async Task ViewTow()
    {
        if (this.TowRequest.TowId != null)
        {
            await _windowManager.ShowWindowAsync(new TowDetailViewModel(this.TowRequest.TowId.Value, _windowManager, _eventAggregator, _mapper, _httpClientFactory), null, SetOwnerToThis());
        }
    }

    /// <summary>
    /// Asks for confirmation, builds a tow from the request and creates it. On success it links the
    /// new id both ways, adds a processing entry and publishes tow refreshes. A declined dialog, a
    /// non-positive id or an AppException returns false. The callers in ProcessStatusChange ignore
    /// the result, so Save continues either way.
    /// </summary>
    private async Task<bool> CreateNewTow(bool isCommercial = false)
    {
        var confirmation = await _windowManager.ShowDialogAsync(new ConfirmationDialogViewModel("Generate new tow for this request?", "Yes", "No"), null, null);
        if (!confirmation.GetValueOrDefault())
        {
            return false;
        }

        try
        {
            var tow = this.TowRequest.CreateTow();
            int newId;
            // Either the caller's flag (the Booted transitions pass true) or a LocationId of 3
            // sends the tow to CreateCommercial.
            if (isCommercial || this.TowRequest.LocationId == 3)
            {
                newId = await _towRepository.CreateCommercial(tow);
            }
            else
            {
                newId = await _towRepository.Create(tow);
            }

            if (newId > 0)
            {
                // Setting TowId on the request here means the model that Save maps afterwards
                // already holds the link to the new tow.
                this.TowRequest.TowId = newId;
                tow.TowId = newId;

                // The processing entry needs the new tow id, which is why it is copied onto the
                // tow first.
                await InsertVehicleProccesingEntry(tow);
                await PublishNewTow();
            }

            return newId > 0;
        }
        catch (AppException appException)
        {
            NotificationHandler.ShowNotification("Unable to Save Tow Request", appException.Message, NotificationType.Error, "TowRequestDetailNotificationArea");
            return false;
        }
    }

    /// <summary>
    /// Deletes the request, then records a deleted-record entry describing it with the current user
    /// and location. It publishes the same refresh events Save uses and closes. A false result or
    /// an AppException leaves the window open with a notification.
    /// </summary>
    private async void DeleteRequest()
    {
        try
        {
            var result = await _towRequestRepository.Delete(this.TowRequest.TowRequestId);
            if (result)
            {
                // The description flattens the key fields into one string, e.g. "Account: X, date:
                // …, type: RESIDENT, make: …".
                var deletedRecord = new DeletedRecordModel
                {
                    TableName = "TowRequest",
                    DeletedDateTime = DateTime.Now,
                    UserId = AppState.CurrentUser.UserId,
                    LocationId = this.TowRequest.LocationId,
                    Description = $"Account: {this.TowRequest.Account.PropertyName}, " +
                        $"date: {this.TowRequest.TimeCalled}, " +
                        $"type: {this.TowRequest.CallType}, " +
                        $"make: {this.TowRequest.VehicleMake}, " +
                        $"model: {this.TowRequest.VehicleModel}, " +
                        $"plate: {this.TowRequest.VehiclePlate}, " +
                        $"caller: {this.TowRequest.CallerName}, " +
                        $"phone: {this.TowRequest.CallerPhone} "
                };

                // The result of writing the deleted record is not checked; the refresh and close
                // follow regardless.
                await _deletedRecordRepository.Create(deletedRecord);

                await _eventAggregator.PublishOnBackgroundThreadAsync(new AppEvent { Action = ActionType.RefreshList, Entity = Entity.TowRequest });

                await _eventAggregator.PublishOnBackgroundThreadAsync(new ClientEvent { Action = ActionType.RefreshList, Entity = Entity.TowRequest, Locations = [this.TowRequest.LocationId] });

                await TryCloseAsync(false);
            }
            else
            {
                NotificationHandler.ShowNotification("Unable to Delete Tow Request", "See log for details.", NotificationType.Error, "TowRequestDetailNotificationArea");
            }
        }
        catch (AppException appException)
        {
            NotificationHandler.ShowNotification("Unable to Delete Tow Request", appException.Message, NotificationType.Error);
        }
    }

    /// <summary>
    /// Replaces the collection instead of editing it, so the setter's change notification refreshes
    /// the bound list.
    /// </summary>
    private async Task GetNotes()
    {
        try
        {
            var notes = await _towRequestRepository.GetNotes(this.TowRequest.TowRequestId);
            TowRequestNotes = new BindableCollection<TowRequestNoteModel>(notes);
        }
        catch (AppException appException)
        {
            NotificationHandler.ShowNotification("Unable to Load Tow Request Notes", appException.Message, NotificationType.Error, "TowRequestDetailNotificationArea");
        }
    }

    /// <summary>
    /// Loads the request first, because notes, providers and the old status all depend on it. An
    /// AppException leaves TowRequest null and _oldStatus at its default, with a notification
    /// shown.
    /// </summary>
    private async Task GetTowRequest(int id)
    {
        try
        {
            this.TowRequest = await _towRequestRepository.Get(id);

            await GetNotes();

            // The address lookup is limited to the request's account, and driver choices are
            // limited to its location.
            AddressProvider.AccountId = this.TowRequest.Account.AccountId;
            DriverProvider.Locations = [this.TowRequest.LocationId];

            // Captures the status for later comparison by ProcessStatusChange and Save.
            _oldStatus = (TowRequestStatus)(this.TowRequest?.RequestStatus!);
            ScreenTitle = $"Tow Request Detail ({id})";
        }
        catch (AppException appException)
        {
            NotificationHandler.ShowNotification("Unable to Load Tow Request", appException.Message, NotificationType.Error);
        }
    }

    private void Initialize()
    {
        LoadStatuses();
    }

    /// <summary>
    /// Records the new tow in vehicle processing with the status VehicleProcessingStatus.Siezed. A
    /// failure only warns the user; the tow already created is kept.
    /// </summary>
    private async Task InsertVehicleProccesingEntry(TowCreateUpdateModel tow)
    {
        try
        {
            var result = await _vehicleProcessingRepository.Create(tow.LocationId, tow.TowId, VehicleProcessingStatus.Siezed);
            if (!result)
            {
                NotificationHandler.ShowNotification("Unable to Create Processing Entry", "See log for details.", NotificationType.Warning);
            }
        }
        catch (AppException appException)
        {
            NotificationHandler.ShowNotification("Unable to Create Processing Entry", appException.Message, NotificationType.Error);
        }
    }

    /// <summary>
    /// Builds the status picker from every TowRequestStatus value. The stored Value is the int that
    /// RequestStatus holds. NotInViolation gets a spaced display name and StickerExpired is left
    /// out, so it can't be picked. This runs from the constructor before the view binds, so adding
    /// to the plain List after the setter fires is still seen.
    /// </summary>
    private void LoadStatuses()
    {
        Statuses = [];

        var enumData = Enum.GetValues(typeof(TowRequestStatus));
        // foreach casts each boxed enum value to int, which relies on the enum having an int
        // underlying type.
        foreach (int test in enumData)
        {
            var name = Enum.GetName(typeof(TowRequestStatus), test);
            if (name == "NotInViolation")
            {
                name = "Not In Violation";
            }
            else if (name == "StickerExpired")
            {
                continue;
            }

            Statuses.Add(new TowRequestStatusItem { Value = test, Name = name });
        }
    }

    /// <summary>
    /// Posts a separate cancellation message after confirmation. It mentions the driver only, with
    /// no channel-wide fallback. Only when that post succeeds is the original message edited with a
    /// CANCELED tag.
    /// </summary>
    private async Task PostCancellationToSlack()
    {
        var confirmation = await _windowManager.ShowDialogAsync(new ConfirmationDialogViewModel("Post cancellation to Slack?", "Yes", "No"), null, null);
        if (!confirmation.GetValueOrDefault())
        {
            return;
        }

        var values = AppState.GetDefaultValues(this.TowRequest.LocationId);
        if (values == null)
        {
            NotificationHandler.ShowNotification("Unable to Send to Slack", "Slack Token needs to be entered. An admin will need to do this.", NotificationType.Warning);
            return;
        }

        var slackClient = new SlackClient(values.SlackToken);

        // For example: "CANCEL request at Oak Court for Honda Civic ABC123".
        var text = $"CANCEL request at {this.TowRequest.Account.PropertyName} for {this.TowRequest.VehicleMake} {this.TowRequest.VehicleModel} {this.TowRequest.VehiclePlate}";

        if (this.TowRequest.Driver != null && !string.IsNullOrWhiteSpace(this.TowRequest.Driver.SlackId))
        {
            text += " <@" + this.TowRequest.Driver.SlackId + ">";
        }

        var (result, _) = await slackClient.PostMessageAsync(values.SlackTowRequestChannel, text);

        if (!result)
        {
            NotificationHandler.ShowNotification("Unable to Send to Slack", "Slack Client returned false.", NotificationType.Warning);
        }
        else
        {
            await UpdateSlackMessage("CANCELED");
        }
    }

    /// <summary>
    /// The outer switch is the status at load and the inner switch is the new status; pairs not
    /// listed do nothing. Moving into Cancelled, GOA, Moved, NotInViolation, Booted or Towed stamps
    /// completion with now and the current user. Booted and Towed also offer to create a tow, and
    /// Booted creates it as commercial. Moving back to Unassigned, Assigned or Stickered clears
    /// completion where listed. Old statuses with no case, such as NotInViolation and Booted, get
    /// no handling beyond the unchanged check.
    /// </summary>
    private async Task ProcessStatusChange()
    {
        if ((int)this._oldStatus == this.TowRequest.RequestStatus)
        {
            // update Slack if there is no status change
            await UpdateSlackMessage();
        }

        // Worked case: loaded as Assigned, saved as Towed. TimeCompleted becomes now with the
        // current user, the Slack message gets "<<TOWED>>" appended, and the user is asked whether
        // to create a standard tow.
        switch (this._oldStatus)
        {
            case TowRequestStatus.Unassigned:
                switch (this.TowRequest.RequestStatus)
                {
                    case (int)TowRequestStatus.Stickered:

                        SetStickerTime(DateTime.Now);
                        await UpdateSlackMessage("STICKERED");
                        break;
                    case (int)TowRequestStatus.Cancelled:

                        SetCompletedTime(DateTime.Now);
                        await PostCancellationToSlack();
                        break;
                    case (int)TowRequestStatus.GOA:

                        SetCompletedTime(DateTime.Now);
                        await UpdateSlackMessage("GOA");
                        break;
                    case (int)TowRequestStatus.Moved:

                        SetCompletedTime(DateTime.Now);
                        await UpdateSlackMessage("MOVED");
                        break;
                    case (int)TowRequestStatus.NotInViolation:

                        SetCompletedTime(DateTime.Now);
                        await UpdateSlackMessage("NOT IN VIOLATION");
                        break;
                    case (int)TowRequestStatus.Booted:

                        SetCompletedTime(DateTime.Now);
                        await UpdateSlackMessage("BOOTED");
                        await CreateNewTow(true);
                        break;
                    case (int)TowRequestStatus.Towed:

                        SetCompletedTime(DateTime.Now);
                        await UpdateSlackMessage("TOWED");
                        await CreateNewTow();
                        break;
                }

                break;
            case TowRequestStatus.Assigned:
                switch (this.TowRequest.RequestStatus)
                {
                    case (int)TowRequestStatus.Unassigned:

                        // Back to Unassigned clears completion and the driver but keeps any
                        // sticker time.
                        SetCompletedTime(null);
                        UnsetDriver();
                        break;
                    case (int)TowRequestStatus.Stickered:

                        SetStickerTime(DateTime.Now);
                        await UpdateSlackMessage("STICKERED");
                        break;
                    case (int)TowRequestStatus.Cancelled:

                        SetCompletedTime(DateTime.Now);
                        await PostCancellationToSlack();
                        break;
                    case (int)TowRequestStatus.GOA:

                        SetCompletedTime(DateTime.Now);
                        await UpdateSlackMessage("GOA");
                        break;
                    case (int)TowRequestStatus.Moved:

                        SetCompletedTime(DateTime.Now);
                        await UpdateSlackMessage("MOVED");
                        break;
                    case (int)TowRequestStatus.NotInViolation:

                        SetCompletedTime(DateTime.Now);
                        await UpdateSlackMessage("NOT IN VIOLATION");
                        break;
                    case (int)TowRequestStatus.Booted:

                        SetCompletedTime(DateTime.Now);
                        await UpdateSlackMessage("BOOTED");
                        await CreateNewTow(true);
                        break;
                    case (int)TowRequestStatus.Towed:

                        SetCompletedTime(DateTime.Now);
                        await UpdateSlackMessage("TOWED");
                        await CreateNewTow();
                        break;
                }

                break;
            case TowRequestStatus.Stickered:
                switch (this.TowRequest.RequestStatus)
                {
                    case (int)TowRequestStatus.Unassigned:

                        // Only the driver is removed; completion and sticker times are left as
                        // they were.
                        RemoveDriver();
                        break;
                    case (int)TowRequestStatus.Cancelled:

                        SetCompletedTime(DateTime.Now);
                        await PostCancellationToSlack();
                        break;
                    case (int)TowRequestStatus.Moved:

                        SetCompletedTime(DateTime.Now);
                        await UpdateSlackMessage("MOVED");
                        break;
                    case (int)TowRequestStatus.GOA:

                        SetCompletedTime(DateTime.Now);
                        await UpdateSlackMessage("GOA");
                        break;
                    case (int)TowRequestStatus.NotInViolation:

                        SetCompletedTime(DateTime.Now);
                        await UpdateSlackMessage("NOT IN VIOLATION");
                        break;
                    case (int)TowRequestStatus.Booted:

                        SetCompletedTime(DateTime.Now);
                        await UpdateSlackMessage("BOOTED");
                        await CreateNewTow(true);
                        break;
                    case (int)TowRequestStatus.Towed:

                        SetCompletedTime(DateTime.Now);
                        await UpdateSlackMessage("TOWED");
                        await CreateNewTow();
                        break;
                }

                break;
            case TowRequestStatus.Cancelled:
                switch (this.TowRequest.RequestStatus)
                {
                    // Reopening a finished request as Unassigned resets it fully: completion,
                    // driver, last notification time and sticker time.
                    case (int)TowRequestStatus.Unassigned:

                        SetCompletedTime(null);
                        RemoveDriver();
                        this.TowRequest.LastNotificationDateTime = null;
                        SetStickerTime(null);
                        break;
                    // Reopening as Assigned only clears completion, so the driver stays.
                    case (int)TowRequestStatus.Assigned:

                        SetCompletedTime(null);
                        break;
                    // Reopening as Stickered clears completion and restamps the sticker time with
                    // now.
                    case (int)TowRequestStatus.Stickered:

                        SetCompletedTime(null);
                        SetStickerTime(DateTime.Now);
                        await UpdateSlackMessage("STICKERED");
                        break;
                    case (int)TowRequestStatus.GOA:

                        SetCompletedTime(DateTime.Now);
                        await UpdateSlackMessage("GOA");
                        break;
                    case (int)TowRequestStatus.NotInViolation:

                        SetCompletedTime(DateTime.Now);
                        await UpdateSlackMessage("NOT IN VIOLATION");
                        break;
                    case (int)TowRequestStatus.Booted:

                        SetCompletedTime(DateTime.Now);
                        await UpdateSlackMessage("BOOTED");
                        await CreateNewTow(true);
                        break;
                    case (int)TowRequestStatus.Towed:

                        SetCompletedTime(DateTime.Now);
                        await UpdateSlackMessage("TOWED");
                        await CreateNewTow();
                        break;
                }

                break;
            case TowRequestStatus.GOA:
                switch (this.TowRequest.RequestStatus)
                {
                    case (int)TowRequestStatus.Unassigned:

                        SetCompletedTime(null);
                        RemoveDriver();
                        this.TowRequest.LastNotificationDateTime = null;
                        SetStickerTime(null);
                        break;
                    case (int)TowRequestStatus.Assigned:

                        SetCompletedTime(null);
                        break;
                    case (int)TowRequestStatus.Stickered:

                        SetCompletedTime(null);
                        SetStickerTime(DateTime.Now);
                        await UpdateSlackMessage("STICKERED");
                        break;
                    case (int)TowRequestStatus.Booted:

                        SetCompletedTime(DateTime.Now);
                        await UpdateSlackMessage("BOOTED");
                        await CreateNewTow(true);
                        break;
                    case (int)TowRequestStatus.Towed:

                        SetCompletedTime(DateTime.Now);
                        await UpdateSlackMessage("TOWED");
                        await CreateNewTow();
                        break;
                }

                break;
            case TowRequestStatus.Moved:
                switch (this.TowRequest.RequestStatus)
                {
                    case (int)TowRequestStatus.Unassigned:

                        SetCompletedTime(null);
                        RemoveDriver();
                        this.TowRequest.LastNotificationDateTime = null;
                        SetStickerTime(null);
                        break;
                    case (int)TowRequestStatus.Assigned:

                        SetCompletedTime(null);
                        break;
                    case (int)TowRequestStatus.Stickered:

                        SetCompletedTime(null);
                        SetStickerTime(DateTime.Now);
                        await UpdateSlackMessage("STICKERED");
                        break;
                    case (int)TowRequestStatus.GOA:

                        SetCompletedTime(DateTime.Now);
                        await UpdateSlackMessage("GOA");
                        break;
                    case (int)TowRequestStatus.NotInViolation:

                        SetCompletedTime(DateTime.Now);
                        await UpdateSlackMessage("NOT IN VIOLATION");
                        break;
                    case (int)TowRequestStatus.Booted:

                        SetCompletedTime(DateTime.Now);
                        await CreateNewTow(true);
                        await UpdateSlackMessage("BOOTED");
                        break;
                    case (int)TowRequestStatus.Towed:

                        SetCompletedTime(DateTime.Now);
                        await CreateNewTow();
                        await UpdateSlackMessage("TOWED");
                        break;
                }

                break;
            case TowRequestStatus.Towed:
                switch (this.TowRequest.RequestStatus)
                {
                    case (int)TowRequestStatus.Unassigned:

                        SetCompletedTime(null);
                        RemoveDriver();
                        this.TowRequest.LastNotificationDateTime = null;
                        SetStickerTime(null);
                        break;
                    case (int)TowRequestStatus.Assigned:

                        SetCompletedTime(null);
                        break;
                    // Towed to Booted only edits the Slack message; completion and the existing
                    // TowId are left alone and no tow is created.
                    case (int)TowRequestStatus.Booted:

                        await UpdateSlackMessage("BOOTED");
                        break;
                    case (int)TowRequestStatus.Stickered:

                        SetCompletedTime(null);
                        SetStickerTime(DateTime.Now);
                        await UpdateSlackMessage("STICKERED");
                        break;
                }

                break;
        }
    }

    /// <summary>
    /// Tells the tow lists to refresh: one event for tow lists in general, and one that also
    /// carries this request's location.
    /// </summary>
    private async Task PublishNewTow()
    {
        await _eventAggregator.PublishOnBackgroundThreadAsync(new AppEvent { Action = ActionType.RefreshList, Entity = Entity.Tow });

        await _eventAggregator.PublishOnBackgroundThreadAsync(new ClientEvent { Action = ActionType.RefreshList, Entity = Entity.Tow, Locations = [this.TowRequest.LocationId] });
    }

    private void RemoveDriver() => this.TowRequest.Driver = null;

    /// <summary>
    /// A non-null time stamps CompletedBy with the current user. Null clears both CompletedBy and
    /// CompletedByNavigation, so Save's copy from the navigation can't restore the previous user.
    /// Example: SetCompletedTime(null) on a Cancelled request gives TimeCompleted null and
    /// CompletedBy null after Save.
    /// </summary>
    private void SetCompletedTime(DateTime? dateTime)
    {
        this.TowRequest.CompletedBy = dateTime != null ? AppState.CurrentUser.UserId : null;

        if (this.TowRequest.CompletedBy == null)
        {
            this.TowRequest.CompletedByNavigation = null;
        }

        this.TowRequest.TimeCompleted = dateTime;
    }

    /// <summary>
    /// Builds a dynamic settings object whose Owner is this screen's window, so the window manager
    /// makes dialogs owned by it. If the view is not a Window, Owner is null.
    /// </summary>
    private dynamic SetOwnerToThis()
    {
        dynamic settings = new System.Dynamic.ExpandoObject();
        settings.Owner = GetView() as System.Windows.Window;
        return settings;
    }

    private void SetStickerTime(DateTime? dateTime) => this.TowRequest.TimeStickered = dateTime;

    /// <summary>
    /// Opens help under the "TowRequest" key.
    /// </summary>
    private void ShowHelp()
    {
        AppState.ShowHelp("TowRequest");
    }

    private void UnsetDriver() => this.TowRequest.Driver = null;

    /// <summary>
    /// Edits the Slack message already posted for this request, identified by its SlackChannel and
    /// SlackTimestamp. It returns silently when no timestamp exists. Only the token comes from the
    /// location's default values.
    /// </summary>
    private async Task UpdateSlackMessage(string? action = null)
    {
        if (this.TowRequest.SlackTimestamp == null)
        {
            return;
        }

        var callTypePrefix = this.TowRequest.CallType == "MANAGEMENT" ? "MGMT CALL:" : "RESIDENT CALL:";

        var stickerHoursFuture = string.Empty;
        if (this.TowRequest.StickerOnly)
        {
            stickerHoursFuture = $"* STICKER FOR {this.TowRequest.StickerHours} HOURS *";
        }
        else if (this.TowRequest.FutureDateTime != null)
        {
            stickerHoursFuture = $"* TOW AFTER {this.TowRequest.FutureDateTime.Value:MM/dd @ hh:mm tt} * ";
        }

        var propertyCityAddress = this.TowRequest.ELocatorId == null ? ", " + this.TowRequest.Account.PropertyCity : string.Empty;
        stickerHoursFuture += $"{callTypePrefix} {this.TowRequest.Account.PropertyName} - {this.TowRequest.Address}{propertyCityAddress} - {this.TowRequest.Location} - {this.TowRequest.VehicleFull} - {this.TowRequest.Reason} - Per {this.TowRequest.CallerName} {this.TowRequest.CallerPhone}";

        // Appends the action as a tag, e.g. " <<STICKERED>>". Calls without an action refresh the
        // text with no tag.
        if (action != null)
        {
            stickerHoursFuture += $" <<{action}>>";
        }

        if (this.TowRequest.Driver != null && !string.IsNullOrWhiteSpace(this.TowRequest.Driver.SlackId))
        {
            stickerHoursFuture += " <@" + this.TowRequest.Driver.SlackId + ">";
        }
        else
        {
            stickerHoursFuture += " <!channel>";
        }

        var defaultValues = AppState.GetDefaultValues(this.TowRequest.LocationId);

        if (defaultValues == null)
        {
            NotificationHandler.ShowNotification("Unable to Send to Slack", "Slack Token needs to be entered. An admin will need to do this.", NotificationType.Warning);
            return;
        }

        var slackClient = new SlackClient(defaultValues.SlackToken);
        // The request's own SlackChannel is used here, not the default tow request channel that
        // new posts go to.
        var result = await slackClient.UpdateMessageAsync(this.TowRequest.SlackChannel, this.TowRequest.SlackTimestamp, stickerHoursFuture);
        if (!result)
        {
            NotificationHandler.ShowNotification("Unable to update Slack message.", "Slack Client returned false.", NotificationType.Warning);
        }
    }

    /// <summary>
    /// Caliburn's PropertyChangedBase raises a change by name through NotifyOfPropertyChange.
    /// </summary>
    private void OnPropertyChanged([CallerMemberName] string propertyName = null) => NotifyOfPropertyChange(propertyName);
}
