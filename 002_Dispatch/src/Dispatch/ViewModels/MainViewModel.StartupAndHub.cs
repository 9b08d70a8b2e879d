using System;
using System.Collections.Generic;
using System.Dynamic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Media;
using Caliburn.Micro;
using Common.Classes;
using Dispatch.Classes;
using Dispatch.Exceptions;
using Dispatch.Extensions;
using Dispatch.Models;
using Dispatch.Models.Reminder;
using Dispatch.Static;
using Dispatch.ViewModels.TowRequest;
using Microsoft.AspNetCore.SignalR.Client;
using Notification.Wpf;

namespace Dispatch.ViewModels
{
    public partial class MainViewModel : Screen, IHandle<AppEvent>, IHandle<ClientEvent>
    {
        // Create Tow: Creates a new tow entry from a selected tow request
        private async Task CreateTow(ClientEvent clientEvent)
        {
            // An id with no matching request ends here silently.
            var towRequest = await _towRequestRepository.Get(clientEvent.EntityId);

            if (towRequest == null)
            {
                return;
            }

            try
            {
                var newTow = towRequest.CreateTow();
                int id;

                // Location 3 and requests in Booted status are saved through CreateCommercial with
                // Booted set. Every other request goes through Create.
                if (towRequest.LocationId == 3 || towRequest.RequestStatus == (int)TowRequestStatus.Booted)
                {
                    newTow.Booted = true;
                    id = await _towRepository.CreateCommercial(newTow);
                }
                else
                {
                    id = await _towRepository.Create(newTow);
                }

                // An id of zero or less counts as a failed save, so the request is not linked and
                // no processing entry, event or refresh follows.
                if (id > 0)
                {
                    // Both objects take the new id before InsertVehicleProccesingEntry, which
                    // reads newTow.TowId.
                    towRequest.TowId = id;
                    newTow.TowId = id;

                    await InsertVehicleProccesingEntry(newTow);

                    // Sends the request's location, so the refresh event targets that location
                    // only.
                    await PublishNewTow(towRequest.LocationId);

                    await GetTows();
                }
            }
            catch (AppException ex)
            {
                // Only AppException is handled here. Any other exception leaves the method to the
                // caller, which is the notification's button action.
                NotificationHandler.ShowNotification("Unable to Save Tow Request", ex.Message, NotificationType.Error, "TowRequestDetailNotificationArea");
            }
        }

        // Delete Invoices: Deletes the PDF files from a list of attachments
        private bool DeleteInvoices(List<string> attachements)
        {
            try
            {
                // Only files whose extension is .pdf in any letter case are deleted. The first
                // failure ends the loop, so earlier files are already gone when false is returned.
                // A null list also lands in the catch.
                foreach (var attachement in attachements)
                {
                    if (Path.GetExtension(attachement).ToLower() == ".pdf")
                        File.Delete(attachement);
                }

                return true;
            }
            catch (Exception ex)
            {
                _logger.Error($"Main=>DeleteInvoices(): {ex.Message}");
                return false;
            }
        }

        // Disconnect From Hub: Disconnects from SignalR or Client Messaging Service
        private async Task DisconnectFromHub()
        {
            // The notification below is shown even when no connection was ever built.
            if (_hubConnection != null)
                await _hubConnection.StopAsync();

            NotificationHandler.ShowNotification("Disconnected", "Disconnected from TRIP Hub", NotificationType.Information, null, 3000);
        }

        // Get Active Checklist Items
        private async Task GetActiveChecklistItems()
        {
            var items = await _checklistRepository.GetActive(AppState.SelectedLocations);

            // A new collection replaces the old one, so bindings receive a fresh instance instead
            // of incremental changes.
            ChecklistItems = new BindableCollection<ChecklistModel>(items);
        }

        // Get Default Values: Loads the default values and the paths for this computer, creating a path entry when none exists
        private async Task GetDefaultValues()
        {
            AppState.DefaultValues = await _defaultValueRepository.Get();
            // Paths are keyed by location and machine name. With no token user the lookup uses
            // location 0, but a new entry below falls back to location 1.
            AppState.Paths = await _pathRepository.Get(AppState.Token?.User?.LocationId ?? 0, Environment.MachineName);

            if (AppState.Paths == null)
            {
                AppState.Paths = new PathModel { LocationId = AppState.Token?.User?.LocationId ?? 1, ComputerName = Environment.MachineName };

                var id = await CreatePathEntry(AppState.Paths.LocationId, AppState.Paths.ComputerName);

                // If creation returns zero or less, Id stays unset and the entry exists only in
                // memory.
                if (id > 0)
                    AppState.Paths.Id = id;
            }
        }

        // Get Help: Loads all help entries
        private async Task GetHelp()
        {
            try
            {
                AppState.Help = new List<Dispatch.Models.Help.HelpModel>(await _helpRepository.GetAll());
            }
            catch (AppException ex)
            {
                NotificationHandler.ShowNotification("Unable to Load Help", ex.Message, NotificationType.Error, "MainNotificationArea");
            }
        }

        // Get Locations
        private async Task GetLocations()
        {
            try
            {
                AppState.Locations = await _locationRepository.Get();

                var locations = AppState.Locations.Select(l => new LocationNameModel { Name = l.Name, LocationId = l.LocationId, Color = l.Color }).ToList();

                // Sets IsSelected on the same objects that are wrapped below, so the bound list
                // starts with the user's selection.
                SetSelectedLocations(locations);

                Locations = new BindableCollection<LocationNameModel>(locations.OrderBy(l => l.LocationId));
            }
            catch (AppException ex)
            {
                NotificationHandler.ShowNotification("Unable to Load Locations", ex.Message, NotificationType.Error, "MainNotificationArea");
            }
        }

        // Initialize: Loads locations, tows, default values and checklist items, connects to the hub and updates the tow request count
        private async void Initialize()
        {
            // async void, so exceptions not handled inside these calls surface on the UI
            // synchronization context rather than to a caller.
            CheckForNewVersion();
            await GetLocations();
            await GetHelp();
            await GetTows();
            await GetDefaultValues();
            // Not awaited, because InitializeHubConnection is async void. Startup continues while
            // the connection starts, and the later steps do not wait for it.
            InitializeHubConnection();
            SetNotificationColors();
            SetScreenTitle();
            await GetActiveChecklistItems();
            await UpdateTowRequestBadge();
        }

        // Initialize Hub Connection: SignalR connection for receiving system messages
        private async void InitializeHubConnection()
        {

            _hubConnection = new HubConnectionBuilder()
                .WithUrl("https://signalr.dispatchhub.example/messagehub", cfg =>
                {
                    // Skipping negotiation only works with the WebSockets transport, so these two
                    // settings must change together.
                    cfg.SkipNegotiation = true;
                    cfg.Transports = Microsoft.AspNetCore.Http.Connections.HttpTransportType.WebSockets;
                })
                .WithAutomaticReconnect()
                .Build();

            // The handler does not wait for ProcessMessage, which is async void, so the next
            // message can start before the previous one finishes.
            _hubConnection.On<ClientEvent>("ReceiveMessage", clientEvent =>
            {
                ProcessMessage(clientEvent);
            });

            try
            {
                await _hubConnection.StartAsync();
                NotificationHandler.ShowNotification("Connected", "Connected to TRIP Hub", NotificationType.Success, null, 3000);
            }
            catch (Exception ex)
            {
                NotificationHandler.ShowNotification("Hub Error", ex.Message, NotificationType.Warning);
            }
        }

        // Insert Vehicle Processing Entry: Creates an entry in the Vehicle Processing table when a new tow has been created
        private async Task InsertVehicleProccesingEntry(TowCreateUpdateModel tow)
        {
            try
            {
                // Every new tow starts in the Siezed processing status.
                var result = await _vehicleProcessingRepository.Create(tow.LocationId, tow.TowId, VehicleProcessingStatus.Siezed);

                // A false result or an AppException only notifies. The tow itself stays created.
                if (!result)
                    NotificationHandler.ShowNotification("Unable to Create Processing Entry", "See log for details.", NotificationType.Warning);
            }
            catch (AppException ex)
            {
                NotificationHandler.ShowNotification("Unable to Create Processing Entry", ex.Message, NotificationType.Error);
            }
        }

        // Play Message Tone: Plays an audible alert when a message is received
        private void PlayMessageTone(string file)
        {
            // Runs on the thread pool so loading the file does not block the UI. The relative path
            // resolves against the process's current directory, and a missing file throws inside a
            // task nobody awaits.
            Task.Run(() =>
            {
                using (var player = new System.Media.SoundPlayer($"Sounds/{file}"))
                {
                    player.Load();
                    player.Play();
                }
            });
        }

        // Process Message: Determines the action to take based on the action and entity from the client event
        private async void ProcessMessage(ClientEvent clientEvent)
        {

            // Null events are dropped.
            if (clientEvent == null) return;


            // The branches are exclusive. An event whose Entity matches one of the first three
            // branches never reaches the Message, Kill or later branches, whatever its Action.
            if (clientEvent.Entity == Entity.TowRequest)
            {
                // Data events check SelectedLocations.IsContainedIn(event Locations). The admin
                // message check below uses the reverse order.
                if ((clientEvent.Action == ActionType.Create || clientEvent.Action == ActionType.Refresh) && AppState.SelectedLocations.IsContainedIn(clientEvent.Locations))
                {
                    await GetTows();
                }
                else if (clientEvent.Action is ActionType.Delete or ActionType.RefreshList)
                {
                    // Delete and RefreshList are forwarded without any location check.
                    await _eventAggregator.PublishOnBackgroundThreadAsync(new AppEvent { Entity = Entity.TowRequest, Action = clientEvent.Action, Id = clientEvent.EntityId });
                }
            }
            else if (clientEvent.Entity == Entity.VehicleProcessing)
            {
                if ((clientEvent.Action == ActionType.Create || clientEvent.Action == ActionType.Refresh) && AppState.SelectedLocations.IsContainedIn(clientEvent.Locations))
                {
                    await _eventAggregator.PublishOnBackgroundThreadAsync(new AppEvent { Action = ActionType.Refresh, Entity = Entity.VehicleProcessing });
                }
            }
            else if (clientEvent.Entity == Entity.Checklist)
            {
                if ((clientEvent.Action == ActionType.Create || clientEvent.Action == ActionType.Refresh || clientEvent.Action == ActionType.Load) &&
                    AppState.SelectedLocations.IsContainedIn(clientEvent.Locations))
                {
                    await GetActiveChecklistItems();
                }
            }
            // Admin message for the selected locations
            else if (clientEvent.Action == ActionType.Message)
            {
                if (clientEvent.Locations.IsContainedIn(AppState.SelectedLocations))
                {
                    // Time format example: 14:05:09 shows as "02:05 PM:09".
                    NotificationHandler.ShowNotification($"Admin Message @ {DateTime.Now:hh:mm tt:ss}", clientEvent.Message);

                    PlayMessageTone("MessageTone.wav");
                }
            }
            // Quit App for client(s)
            else if (clientEvent.Action == ActionType.Kill)
            {
                // Only the exact, case-sensitive text "ALL" quits. Any other message is ignored.
                if (clientEvent.Message == "ALL")
                {
                    QuitApp();
                }
            }
            // System property changed: refresh vehicle processing and checklist items
            else if (clientEvent.Entity == Entity.SystemProperty)
            {
                // Example value: "07 14:05:09" for the 7th of the month.
                UpdaterText = DateTime.Now.ToString("dd HH:mm:ss");

                await _eventAggregator.PublishOnBackgroundThreadAsync(new AppEvent { Action = ActionType.Refresh, Entity = Entity.VehicleProcessing });

                ChecklistItems?.Refresh();
            }
            // Tow form completed
            else if (clientEvent.Entity == Entity.TowForm)
            {
                if (clientEvent.Action == ActionType.Complete)
                {
                    await _eventAggregator.PublishOnBackgroundThreadAsync(new AppEvent { Action = ActionType.Refresh, Entity = Entity.TowForm });

                    NotificationHandler.ShowNotification("Completed", clientEvent.Message);
                }
            }
            else if (clientEvent.Entity == Entity.ImpoundLot && clientEvent.Action == ActionType.Refresh)
            {
                await _eventAggregator.PublishOnBackgroundThreadAsync(new AppEvent { Action = ActionType.Refresh, Entity = Entity.ImpoundLot });
            }


            // Show the notification for the client event
            if (clientEvent.ShowNotification)
            { await ShowNotification(clientEvent); }

        }

        // Publish New Tow: Publishes two events indicating that a new tow has been created. The first is an AppEvent
        // which refreshes the tow requests. The second is a ClientEvent for the location of the new tow.
        private async Task PublishNewTow(int id)
        {
            // The parameter is a location id, since CreateTow passes the request's LocationId. The
            // ClientEvent targets just that one location.
            await _eventAggregator.PublishOnBackgroundThreadAsync(new AppEvent { Action = ActionType.Refresh, Entity = Entity.TowRequest });
            await _eventAggregator.PublishOnBackgroundThreadAsync(new ClientEvent { Action = ActionType.Refresh, Entity = Entity.TowRequest, Locations = new List<int> { id } });
        }

        // Send Client Event: Sends a client event message through the SignalR client messaging hub
        private async Task SendClientEvent(ClientEvent clientEvent)
        {
            // Requires the connection built in InitializeHubConnection. With a null _hubConnection
            // this throws NullReferenceException.
            await _hubConnection.SendAsync("SendMessage", clientEvent);
        }

        // Send Email: Sends an email and shows notifications with the result
        private async Task SendEmail(int locationId, EmailMessage emailMessage, string subject, bool useDispatchServer = true)
        {
            NotificationHandler.ShowNotification("Sending Email", $"Sending email to {subject}.", NotificationType.Information, null, 5000);

            Email myEmail = new(locationId, emailMessage, _emailLogRepository);

            // A failed send is reported as a notification and never thrown to the caller.
            var (success, message) = await myEmail.SendAsync(useDispatchServer);

            if (success)
            {
                NotificationHandler.ShowNotification("Email Sent", $"Email sent to {subject}.", NotificationType.Success, null, 5000);
            }
            else
            {
                NotificationHandler.ShowNotification("Email Error", $"Unable to send email: {message}", NotificationType.Error);
            }
        }

        // Set Owner to this: Sets the owner for this form so it is modal against the owning form
        private dynamic? SetOwnerToThis()
        {
            dynamic settings = new ExpandoObject();

            // Owner is null when no view is attached yet or the view is not a Window. The dialog
            // then opens without an owner.
            settings.Owner = GetView() as Window;

            return settings;
        }

        // Set Screen Title: Displays the screen title which contains the app version, username and whether or not it is
        // running in debug mode
        private void SetScreenTitle()
        {
            // Requires AppState.Token.User to be set, or this throws.
            ScreenTitle = $"TRIP Cloud Dispatch {GetVersionNumber()}: {AppState.Token.User.FullNameAndIccNumber}";
            ScreenTitle += "https://api.dispatchhub.example".Contains("localhost") ? " : Testing " : " : Production";
        }

        // Selected Locations: A list of selected locations will be converted to a nice string and displayed as a
        // button on the Dispatch Screen.
        private void SetSelectedLocations(List<LocationNameModel> locations)
        {
            // With no user locations, only the user's home location is selected. The
            // null-forgiving lookup throws if that location is missing from the list.
            if (!AppState.Token.User.UserLocations.Any())
            {
                locations.FirstOrDefault(l => l.LocationId == AppState.Token.User.LocationId)!.IsSelected = true;
                LocationsText = "Locations (1)";
                return;
            }


            var userLocations = AppState.Token.User.UserLocations.Select(l => l.LocationId).ToList();

            foreach (var location in locations)
            {
                location.IsSelected = userLocations.Contains(location.LocationId);
            }


            var numberSelected = locations.Count(l => l.IsSelected);

            // Example: 5 of 5 selected gives "Locations (All)", 3 of 5 gives "Locations (3)". An
            // empty list also counts as all, since 0 equals 0.
            if (numberSelected == locations.Count)
            {
                LocationsText = "Locations (All)";
                return;
            }

            LocationsText = $"Locations ({numberSelected})";
        }

        // Show Help: Shows the help for the main screen
        private void ShowHelp()
        {
            AppState.ShowHelp("MainScreen");
        }

        // Show Notification: A rich notification that allows you to continue  with the application without closing
        // the notification. Allows buttons or shows a dialog for more information.
        private async Task ShowNotification(ClientEvent clientEvent)
        {
            if (clientEvent.ShowNotification)
            {
                // CreateTow and CreateBoot events get Yes/No buttons. Yes runs CreateTow for this
                // event and No only closes the notification.
                if (clientEvent.SecondaryAction is (SecondaryActionType.CreateTow or SecondaryActionType.CreateBoot))
                {
                    var content = new NotificationContent
                    {
                        Title = "Notification",
                        LeftButtonAction = async () => { await CreateTow(clientEvent); },
                        Message = clientEvent.Message,
                        Type = NotificationType.Information,
                        Background = new SolidColorBrush(Color.FromRgb(37, 150, 190)),
                        Foreground = new SolidColorBrush(Colors.White),
                        LeftButtonContent = "Yes",
                        RightButtonAction = () => { },
                        RightButtonContent = "No",
                        CloseOnClick = true,
                    };

                    NotificationHandler.ShowNotification(content);
                }
                else
                {
                    var content = new NotificationContent
                    {
                        Title = "Notification",
                        Message = clientEvent.Message,
                        Type = NotificationType.Information,
                        Background = new SolidColorBrush(Color.FromRgb(30, 122, 154)),
                        Foreground = new SolidColorBrush(Colors.White),
                        CloseOnClick = true,
                    };

                    // The plain notification closes after 5000 ms.
                    NotificationHandler.ShowNotification(content, 5000);
                }

                // The tone plays for both notification kinds.
                PlayMessageTone("DriverAction.wav");
            }
        }

        // Show Tow Request Detail: Shows the detail dialog for a tow request
        private async Task ShowTowRequestDetail(int? id)
        {

            if (id == null)
            {

                return;

            }
            else
            {
                // Marshals to the UI thread because hub messages arrive off it. ShowDialogAsync is
                // not awaited inside, so this await ends once the call is dispatched, not when the
                // dialog closes.
                await Application.Current.Dispatcher.BeginInvoke(new System.Action(() =>
                {
                    _windowManager.ShowDialogAsync(new TowRequestDetailViewModel((int)id, _windowManager, _eventAggregator, _mapper, _httpClientFactory), null, SetOwnerToThis());
                }));
            }
        }
        // Update Tow Request Badge: Updates the tow request badge with the current number of active tow requests
        private async Task UpdateTowRequestBadge()
        {
            try
            {
                var numberOfTowRequests = await _towRequestRepository.GetActiveCount(AppState.SelectedLocations);
                // Zero gives an empty string, so the badge shows nothing. For example, 4 active
                // requests show "4".
                TowRequestCount = numberOfTowRequests > 0 ? numberOfTowRequests.ToString() : string.Empty;
            }
            catch (AppException ex)
            {
                // On failure the badge keeps its previous value, and the error is only logged as a
                // warning.
                _logger.Warn($"Main=>UpdateTowRequestBadge(): {ex.Message}");
            }

        }
    }
}
