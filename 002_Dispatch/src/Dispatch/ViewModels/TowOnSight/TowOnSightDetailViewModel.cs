/*
 * A Caliburn.Micro screen for creating or editing a single tow-on-sight record, managing its notes
 * through dialogs, and optionally posting it to Slack. The parameterless-id constructor starts a
 * blank record in create mode. The id constructor switches on edit mode, subscribes to app events
 * and starts loading the record and its notes. Save validates the record, then updates or creates
 * it through the repository, may offer a Slack post, publishes an Updated event and closes the
 * screen. Received Updated events for tow-on-sights reload the notes list.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using Caliburn.Micro;
using Common.Classes;
using Common.DTOs.TowOnSightNote;
using Dispatch.Classes;
using Dispatch.Exceptions;
using Dispatch.Models;
using Dispatch.Providers;
using Dispatch.Services;
using Dispatch.Static;
using Dispatch.Validation;

namespace Dispatch.ViewModels.TowOnSight
{
    public class TowOnSightDetailViewModel : Screen, IHandle<AppEvent>
    {
        /// <summary>
        /// Set only by the id constructor; it decides the Save branch and the CanAddNote and
        /// CanResendToSlack guards.
        /// </summary>
        private readonly bool _editing;
        private readonly IEventAggregator _eventAggregator;
        private readonly IHttpClientFactory _httpClientFactory;
        private AccountProvider _accountProvider = new AccountProvider();
        private string _accountText;
        private BindableCollection<LocationModel> _locations = new BindableCollection<LocationModel>();
        private List<TowOnSightNoteDto> _notes;
        private string _screenTitle;
        /// <summary>
        /// IsActive as first loaded, with null read as false; Save compares it to the current value
        /// to detect an active-to-inactive change.
        /// </summary>
        private bool _startingIsActiveStatus;
        private TowOnSightCreateUpdateModel _towOnSight;
        /// <summary>
        /// Assigned only in the id constructor, so it is null in create mode, where GetNotes is
        /// never reached.
        /// </summary>
        private readonly TowOnSightNoteRepository _towOnSightNoteRepository;
        private readonly TowOnSightRepository _towOnSightRepository;
        private readonly IWindowManager _windowManager;
        private VehicleModelProvider _vehicleModelProvider = new VehicleModelProvider();

        /// <summary>
        /// Create mode: no note repository and no event subscription, so only the blank record from
        /// GetNewTowOnSight is shown.
        /// </summary>
        public TowOnSightDetailViewModel(IWindowManager windowManager, IEventAggregator eventAggregator, IHttpClientFactory httpClientFactory)
        {
            _windowManager = windowManager;
            _eventAggregator = eventAggregator;
            _httpClientFactory = httpClientFactory;
            _towOnSightRepository = new TowOnSightRepository(httpClientFactory);
            GetLocations();
            TowOnSight = GetNewTowOnSight();
            ScreenTitle = " New Tow-On-Sight";
        }

        public TowOnSightDetailViewModel(int id, IWindowManager windowManager, IEventAggregator eventAggregator, IHttpClientFactory httpClientFactory)
        {
            _windowManager = windowManager;
            _eventAggregator = eventAggregator;
            _httpClientFactory = httpClientFactory;
            _towOnSightRepository = new TowOnSightRepository(httpClientFactory);
            _towOnSightNoteRepository = new TowOnSightNoteRepository(httpClientFactory);
            // The subscription lets HandleAsync refresh Notes when a tow-on-sight Updated event is
            // published.
            _eventAggregator.SubscribeOnBackgroundThread(this);
            _editing = true;
            GetLocations();
            // Not awaited, so the constructor returns before the record arrives and TowOnSight
            // stays null until the load completes.
            GetTowOnSight(id);
            ScreenTitle = $"Tow-On-Sight Detail ({id})";
        }

        public AccountProvider AccountProvider
        {
            get => _accountProvider;
            set
            {
                if (Equals(_accountProvider, value)) return;
                _accountProvider = value;
                NotifyOfPropertyChange(() => AccountProvider);
            }
        }

        public string AccountText
        {
            get => _accountText;
            set
            {
                if (string.Equals(_accountText, value)) return;
                _accountText = value;
                NotifyOfPropertyChange(() => AccountText);
            }
        }

        /// <summary>
        /// By Caliburn.Micro naming convention these guard the AddNote and ResendToSlack actions,
        /// so both are disabled in create mode.
        /// </summary>
        public bool CanAddNote => _editing;
        public bool CanResendToSlack => _editing;

        public BindableCollection<LocationModel> Locations
        {
            get => _locations;
            set
            {
                if (Equals(_locations, value)) return;
                _locations = value;
                NotifyOfPropertyChange(() => Locations);
            }
        }

        public List<TowOnSightNoteDto> Notes
        {
            get => _notes;
            set
            {
                if (Equals(_notes, value)) return;
                _notes = value;
                NotifyOfPropertyChange(() => Notes);
            }
        }

        public string ScreenTitle
        {
            get => _screenTitle;
            set
            {
                if (string.Equals(_screenTitle, value)) return;
                _screenTitle = value;
                NotifyOfPropertyChange(() => ScreenTitle);
            }
        }

        public TowOnSightCreateUpdateModel TowOnSight
        {
            get => _towOnSight;
            set
            {
                if (Equals(_towOnSight, value)) return;
                _towOnSight = value;
                NotifyOfPropertyChange(() => TowOnSight);
            }
        }

        public VehicleModelProvider VehicleModelProvider
        {
            get => _vehicleModelProvider;
            set
            {
                if (Equals(_vehicleModelProvider, value)) return;
                _vehicleModelProvider = value;
                NotifyOfPropertyChange(() => VehicleModelProvider);
            }
        }

        /// <summary>
        /// Passes the current record to the note dialog, which opens owned by this window.
        /// </summary>
        public async Task AddNote()
        {
            dynamic settings = SetOwnerToThis();
            await _windowManager.ShowDialogAsync(new TowOnSightNote.TowOnSightNoteViewModel(TowOnSight, _windowManager, _eventAggregator, _httpClientFactory), null, settings);
        }

        public async Task ChangeLog()
        {
            // Skipped while the record has not loaded; the change log is looked up by the entity
            // name "TowOnSight" and the record's Id.
            if (TowOnSight == null) return;
            dynamic settings = SetOwnerToThis();
            await _windowManager.ShowDialogAsync(new ViewModels.ChangeLog.ChangeLogViewModel("TowOnSight", TowOnSight.Id, _httpClientFactory), null, settings);
        }

        public async Task CloseWindow()
        {
            await TryCloseAsync();
        }

        /// <summary>
        /// Opens the note dialog by note id, so an existing note is edited rather than a new one
        /// attached.
        /// </summary>
        public async Task EditNote(TowOnSightNoteDto? note)
        {
            if (note == null) return;
            dynamic settings = SetOwnerToThis();
            await _windowManager.ShowDialogAsync(new TowOnSightNote.TowOnSightNoteViewModel(note.TowOnSightNoteId, _windowManager, _eventAggregator, _httpClientFactory), null, settings);
        }

        public async Task HandleAsync(AppEvent message, CancellationToken cancellationToken)
        {
            // Only Updated events for the TowOnSight entity reload notes; other entities and
            // actions are ignored.
            if (message.Entity == Entity.TowOnSight && message.Action == ActionType.Updated) await GetNotes();
        }

        public void MakeLostFocus()
        {
            // Pushes the make to the model provider so the model choices follow it; a null make
            // keeps the previous one.
            if (TowOnSight.Make != null) VehicleModelProvider.VehicleMake = TowOnSight.Make;
        }

        public async Task ResendToSlack()
        {
            await SendToSlack(TowOnSight);
        }

        public async Task Save()
        {
            // A failed validation returns before any repository call.
            if (await ValidationHelper.Validate(_windowManager, new TowOnSightValidator(), TowOnSight) == false) return;
            try
            {
                bool success;
                if (_editing)
                {
                    success = await _towOnSightRepository.Update(TowOnSight);
                    // The cancellation prompt appears only when a record that loaded as active is
                    // now inactive, and it runs before success is checked.
                    if (_startingIsActiveStatus && TowOnSight.IsActive == false) await SendToSlack(TowOnSight, true);
                }
                else
                {
                    var id = await _towOnSightRepository.Create(TowOnSight);
                    // Create returns the new id, and any value above -1 counts as success, so an
                    // id of 0 is treated as saved.
                    success = id > -1;
                    if (success)
                        await SendToSlack(TowOnSight);
                }

                if (success)
                {
                    NotificationHandler.ShowNotification("Saved", "Tow-On_Sight successfully saved.", Notification.Wpf.NotificationType.Success, null, 5000);
                    await _eventAggregator.PublishOnBackgroundThreadAsync(new AppEvent
                    {
                        Action = ActionType.Updated, Entity = Entity.TowOnSight
                    });
                    // The screen closes only after the notification and the Updated event, so a
                    // failed save keeps the form open for correction.
                    await TryCloseAsync();
                }
                else
                {
                    NotificationHandler.ShowNotification("Unable to Save Tow-On-Sight", "See log for details.", Notification.Wpf.NotificationType.Error, "TowOnSightDetailNotificationArea", -1);
                }
            }
            catch (AppException e)
            {
                NotificationHandler.ShowNotification("Unable to save Tow-On-Sight", e.Message, Notification.Wpf.NotificationType.Error, "TowOnSightDetailNotificationArea", -1);
            }
        }

        /// <summary>
        /// Limits account lookup to the record's location, using 1 when the record or its
        /// LocationId is null, and clears any typed account text.
        /// </summary>
        public void SetLocation()
        {
            AccountProvider.Locations = new List<int> { TowOnSight?.LocationId ?? 1 };
            AccountText = string.Empty;
            // Raised explicitly because the setter stays silent when AccountText is already empty.
            NotifyOfPropertyChange(() => AccountText);
        }

        private void GetLocations()
        {
            Locations = new BindableCollection<LocationModel>(AppState.Locations);
        }

        /// <summary>
        /// Defaults come from the logged-in user's token: that user is the dispatcher, their
        /// location is used and the record starts active.
        /// </summary>
        private TowOnSightCreateUpdateModel GetNewTowOnSight()
        {
            return new TowOnSightCreateUpdateModel
            {
                Dispatcher = AppState.Token?.User!,
                EnteredDateTime = DateTime.Now,
                LocationId = AppState.Token!.User.LocationId,
                IsActive = true
            };
        }

        private async Task GetNotes()
        {
            // An Id of 0 means no stored record, so there is nothing to fetch.
            if (TowOnSight.Id == 0) return;
            try
            {
                Notes = await _towOnSightNoteRepository.GetByTowOnSight(TowOnSight.Id);
            }
            catch (Exception e)
            {
                NotificationHandler.ShowNotification("Unable to Retrieve Notes", e.Message, Notification.Wpf.NotificationType.Error);
            }
        }

        private async Task GetTowOnSight(int id)
        {
            try
            {
                TowOnSight = await _towOnSightRepository.Get(id);
                // A null IsActive is stored as false, so deactivating such a record later will not
                // prompt for a cancellation post.
                _startingIsActiveStatus = TowOnSight.IsActive ?? false;
            }
            catch (AppException e)
            {
                NotificationHandler.ShowNotification("Unable to Retrieve Tow-On-Sights", e.Message, Notification.Wpf.NotificationType.Error);
            }

            // Runs after the load attempt whether or not it succeeded.
            await GetNotes();
        }

        /// <summary>
        /// Each call first asks for confirmation, then builds the message text, looks up the
        /// location's Slack settings and posts.
        /// </summary>
        private async Task SendToSlack(TowOnSightCreateUpdateModel towOnSight, bool isCancellation = false)
        {
            var cd = new ConfirmationDialogViewModel("Post this tow-on-sight to Slack?", "Yes", "No");
            var result = await _windowManager.ShowDialogAsync(cd, null, null);
            // The dialog result is a nullable bool, so both No and closing the dialog cancel the
            // post.
            if (result != true) return;

            var message = string.Empty;
            if (isCancellation)
            {
                // For example, a cancellation reads "CANCEL TOW ON SIGHT: <property> <color>
                // <make> <model> <plate>", while a normal post adds the comments and "PER"
                // followed by the authorized caller.
                message = $"CANCEL TOW ON SIGHT: {towOnSight.Account.PropertyName} " +
                          $"{towOnSight.Color} {towOnSight.Make} {towOnSight.Model} {TowOnSight.Plate}";
            }
            else
            {
                message = $"{towOnSight.Account.PropertyName} <TOW ON SIGHT>: {towOnSight.Comments} - " +
                          $"{towOnSight.Color} {towOnSight.Make} {towOnSight.Model} {TowOnSight.Plate} - " +
                          $"PER {towOnSight.AuthorizedCaller}";
            }

            // Settings are per location and supply the token and channel; null means no settings
            // exist for this location, so nothing is sent.
            var defaultValues = AppState.GetDefaultValues(towOnSight.LocationId);
            if (defaultValues == null)
            {
                NotificationHandler.ShowNotification("Unable to Send to Slack", "Slack Token needs to be entered. An admin will need to do this.", Notification.Wpf.NotificationType.Warning);
                return;
            }

            var slackClient = new SlackClient(defaultValues.SlackToken);
            var (item1, item2, _) = await slackClient.PostMessageAsync(defaultValues.SlackTowOnSightChannel, message);
            // Only the first tuple element is checked; when it is false a warning is shown, with
            // no retry.
            if (item1 == false)
                NotificationHandler.ShowNotification("Unable to Send to Slack", "Slack Client returned false.", Notification.Wpf.NotificationType.Warning);
        }

        /// <summary>
        /// Builds a dynamic settings object whose Owner is this view's window, or null if the view
        /// is not a Window, so dialogs open over this screen.
        /// </summary>
        private object SetOwnerToThis()
        {
            dynamic settings = new System.Dynamic.ExpandoObject();
            settings.Owner = GetView() as System.Windows.Window;
            return settings;
        }
    }
}
