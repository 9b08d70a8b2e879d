using AutoMapper;
using AutoUpdaterDotNET;
using Caliburn.Micro;
using Common.Classes;
using Common.DTOs.DoNotTow;
using Common.DTOs.Location;
using Common.DTOs.OnProperty;
using Common.DTOs.Tow;
using Common.DTOs.User;
using Common.DTOs.VehicleProcessing;
using Common.DTOs.Visitor;
using Dispatch.Classes;
using Dispatch.Exceptions;
using Dispatch.Models;
using Dispatch.Models.Reminder;
using Dispatch.Services;
using Dispatch.Static;
using Dispatch.ViewModels.Account;
using Dispatch.ViewModels.Admin;
using Dispatch.ViewModels.DoNotTow;
using Dispatch.ViewModels.Location;
using Dispatch.ViewModels.OnHold;
using Dispatch.ViewModels.OnProperty;
using Dispatch.ViewModels.Phone;
using Dispatch.ViewModels.PropertyManagement;
using Dispatch.ViewModels.TowRequest;
using Dispatch.ViewModels.Signs;
using Dispatch.ViewModels.Tow;
using Dispatch.ViewModels.User;
using Dispatch.ViewModels.VehicleProcessing;
using Dispatch.ViewModels.VisitorCalls;
using Microsoft.AspNetCore.SignalR.Client;
using Newtonsoft.Json;
using NLog;
using Notification.Wpf;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
#pragma warning disable CS8622

namespace Dispatch.ViewModels
{
    public partial class MainViewModel : Screen, IHandle<AppEvent>, IHandle<ClientEvent>
    {
        #region Fields

        private readonly AccountRepository _accountRepository;
        private readonly ChecklistRepository _checklistRepository;
        private readonly DefaultValueRepository _defaultValueRepository;
        private readonly EmailLogRepository _emailLogRepository;
        private readonly IEventAggregator _eventAggregator;
        private int _filter;
        private readonly HelpRepository _helpRepository;
        private readonly IHttpClientFactory _httpClientFactory;
        private HubConnection? _hubConnection;
        private readonly LocationRepository _locationRepository;
        private readonly ILogger _logger;
        private readonly IMapper _mapper;
        private readonly PathRepository _pathRepository;
        private readonly TowRepository _towRepository;
        private readonly TowRequestRepository _towRequestRepository;
        private readonly VehicleProcessingRepository _vehicleProcessingRepository;
        private readonly VisitorCallRepository _visitorCallRepository;
        private readonly VisitorVehicleRepository _visitorVehicleRepository;
        private readonly IWindowManager _windowManager;
        private BindableCollection<ChecklistModel>? _checklistItems;
        private BindableCollection<LocationNameModel>? _locations;
        private string _locationsText;
        private bool _overlayVisible;
        private string _screenTitle;
        private List<LocationNameModel> _selectedLocations = new();
        private string _towRequestCount;
        private BindableCollection<TowListDto>? _tows;
        private string _towSearchTerm;
        private string _updaterText;
        private string _visitorPhoneNumber;

        #endregion

        #region Constructors

        // ReSharper disable once SuggestBaseTypeForParameterInConstructor
        public MainViewModel(IWindowManager windowManager, IEventAggregator eventAggregator, IMapper mapper,
            IHttpClientFactory httpClientFactory)
        {
            _windowManager = windowManager;

            _eventAggregator = eventAggregator;
            _eventAggregator.SubscribeOnBackgroundThread(this);

            _mapper = mapper;
            _httpClientFactory = httpClientFactory;
            _towRepository = new TowRepository(_httpClientFactory);
            _locationRepository = new LocationRepository(_httpClientFactory);
            _defaultValueRepository = new DefaultValueRepository(_httpClientFactory);
            _accountRepository = new AccountRepository(_mapper, _httpClientFactory);
            _pathRepository = new PathRepository(_httpClientFactory);
            _visitorCallRepository = new VisitorCallRepository(_httpClientFactory);
            _checklistRepository = new ChecklistRepository(_httpClientFactory);
            _towRequestRepository = new TowRequestRepository(_httpClientFactory);
            _helpRepository = new HelpRepository(httpClientFactory);
            _visitorVehicleRepository = new VisitorVehicleRepository(_httpClientFactory);
            _vehicleProcessingRepository = new VehicleProcessingRepository(_httpClientFactory);
            _emailLogRepository = new EmailLogRepository(_httpClientFactory);
            _logger = IoC.Get<ILogger>();
            Initialize();
        }

        #endregion

        #region Properties

        public static bool AdminMenuVisible => AppState.UserIsAdmin();
        public static bool DeveloperMenuVisible => AppState.CurrentUser.UserId == 91;
        public static bool ManagerMenuVisible => AppState.UserIsManager();

        public BindableCollection<ChecklistModel>? ChecklistItems
        {
            get => _checklistItems;
            set
            {
                if (Equals(_checklistItems, value)) return;
                _checklistItems = value;
                NotifyOfPropertyChange(() => ReminderPanelVisible);
                NotifyOfPropertyChange(() => ChecklistItems);
            }
        }

        public BindableCollection<LocationNameModel>? Locations
        {
            get => _locations;
            set
            {
                if (Equals(_locations, value)) return;
                _locations = value;
                NotifyOfPropertyChange(() => Locations);
            }
        }

        public string LocationsText
        {
            get => _locationsText;
            set
            {
                if (string.Equals(_locationsText, value, StringComparison.Ordinal)) return;
                _locationsText = value;
                NotifyOfPropertyChange(() => LocationsText);
            }
        }

        public bool OverlayVisible
        {
            get => _overlayVisible;
            set
            {
                if (_overlayVisible == value) return;
                _overlayVisible = value;
                NotifyOfPropertyChange(() => OverlayVisible);
            }
        }

        public bool ReminderPanelVisible => ChecklistItems?.Count > 0;

        public string ScreenTitle
        {
            get => _screenTitle;
            set
            {
                if (string.Equals( _screenTitle, value, StringComparison.Ordinal)) return;
                _screenTitle = value;
                NotifyOfPropertyChange(() => ScreenTitle);
            }
        }

        public List<LocationNameModel> SelectedLocations
        {
            get => _selectedLocations;
            set
            {
                if (Equals(_selectedLocations, value)) return;
                _selectedLocations = value;
                NotifyOfPropertyChange(() => SelectedLocations);
            }
        }

        public string TowRequestCount
        {
            get => _towRequestCount;
            set
            {
                if (string.Equals(_towRequestCount, value, StringComparison.Ordinal)) return;
                _towRequestCount = value;
                NotifyOfPropertyChange(() => TowRequestCount);
            }
        }

        public BindableCollection<TowListDto>? Tows
        {
            get => _tows;
            set
            {
                if (Equals(_tows, value)) return;
                _tows = value;
                NotifyOfPropertyChange(() => Tows);
            }
        }

        public string TowSearchTerm
        {
            get => _towSearchTerm;
            set
            {
                if (string.Equals(_towSearchTerm, value, StringComparison.Ordinal)) return;
                _towSearchTerm = value;
                NotifyOfPropertyChange(() => TowSearchTerm);
            }
        }

        public string UpdaterText
        {
            get => _updaterText;
            set
            {
                if (string.Equals(_updaterText, value, StringComparison.Ordinal)) return;
                _updaterText = value;
                NotifyOfPropertyChange(() => UpdaterText);
            }
        }

        public bool UpdaterTextVisible => AppState.UserIsAdmin();

        public string VisitorPhoneNumber
        {
            get => _visitorPhoneNumber;
            set
            {
                if (string.Equals(_visitorPhoneNumber, value, StringComparison.Ordinal)) return;
                _visitorPhoneNumber = value;
                NotifyOfPropertyChange(() => VisitorPhoneNumber);
            }
        }

        #endregion

        #region Methods

        public async Task AuditPropMgmt()
        {
            var viewModel = new PropertyManagementViewModel(_windowManager, _eventAggregator, _httpClientFactory, true);
            var auditPropMgmt = await _windowManager.ShowDialogAsync(viewModel);
            if (auditPropMgmt == false) return;
#if NOT_IN_SOURCE // AccountRepository.AuditPropMgmt: no data interface names a route for it
            await _accountRepository.AuditPropMgmt();
#endif
        }

#if REPEAT // ChangePassword in MainViewModel.PropertyPasswordTheme.cs opens UserChangePasswordViewModel
        public async Task ChangePassword()
        {
            var changePasswordViewModel = new AccountChangePasswordViewModel(_mapper, _httpClientFactory);
            await _windowManager.ShowDialogAsync(changePasswordViewModel);
        }
#endif

        public Task ChangeTheme()
        {
#if NOT_IN_SOURCE // ThemeManipulator and AppState.LocalSettings: the theme is the user's, chosen on the theme screen
            AppState.LocalSettings!.ThemeLight = !AppState.LocalSettings.ThemeLight;
            new ThemeManipulator().ChangeTheme(Application.Current.MainWindow, AppState.LocalSettings.ThemeLight);
            AppState.SaveLocalSettings();
            return Task.CompletedTask;
#endif
            return OpenUserTheme();
        }

        public void CheckForUpdate()
        {
            CheckForNewVersion();
        }

        public async Task CompleteChecklistItem(ChecklistModel checklistItem)
        {
            if (checklistItem.ChecklistId > 0)
            {
                await _checklistRepository.SetCompletedStatus(checklistItem.ChecklistId);
                await _checklistRepository.UpdateLastNotification(checklistItem.ChecklistId);
            }

            checklistItem.Completed = true;
            await GetActiveChecklistItems();
        }

        public async Task CreateNewTow()
        {
#if NOT_IN_SOURCE // the Shell window and its overlay storyboard
            if (Application.Current.MainWindow is Shell mainWindow) mainWindow.BeginStoryBoard("OverlayVisible");
#endif
            var viewModel = new TowDetailViewModel(_windowManager, _eventAggregator, _mapper, _httpClientFactory);
            await _windowManager.ShowDialogAsync(viewModel);
        }

        public async Task DeleteAllChecklistItems()
        {
            var confirmResult = await _windowManager.ShowDialogAsync(
                new ConfirmationDialogViewModel("Confirm delete all checklist items.", "Delete"));
            if (confirmResult != true) return;

            try
            {
                var success = await _checklistRepository.DeleteAll();
                if (success)
                {
                    ChecklistItems = null;
                    return;
                }

                NotificationHandler.ShowNotification("Unable to Delete Checklist", "See log for details.");
            }
            catch (AppException ex)
            {
                NotificationHandler.ShowNotification("Unable to Delete Checklist", ex.Message);
            }
        }

        public async Task DeleteAllExpiredDnts()
        {
            await _windowManager.ShowDialogAsync(new DeleteExpiredViewModel(_httpClientFactory));
        }

        public async Task EmailVisitorList()
        {
            var emailVisitorViewModel =
                new EmailVisitorListViewModel(_windowManager, _eventAggregator, _mapper, _httpClientFactory);
            await _windowManager.ShowDialogAsync(emailVisitorViewModel);
        }

        public async Task GetTows()
        {
            try
            {
                List<TowListDto>? towListDtos;
                if (string.IsNullOrWhiteSpace(TowSearchTerm))
                {
                    if (_filter == 0)
                        towListDtos = await _towRepository.Get(AppState.SelectedLocations, TowStatus.ActiveCall);
                    else
                        towListDtos = await _towRepository.GetReleased(AppState.SelectedLocations, 100);
                    Tows = new BindableCollection<TowListDto>(towListDtos);
                    return;
                }

                if (_filter == 0)
                    towListDtos =
                        await _towRepository.Get(AppState.SelectedLocations, TowStatus.ActiveCall, TowSearchTerm, 50);
                else
                    towListDtos = await _towRepository.GetReleased(AppState.SelectedLocations, TowSearchTerm);

                Tows = new BindableCollection<TowListDto>(towListDtos);
            }
            catch (AppException ex)
            {
                var model = new SystemLogModel(_httpClientFactory);
                model.EnteredDate = DateTime.Now;
                model.LogLevel = "Error";
                model.LogMessage = ex.Message;
                await model.SaveToDatabase();
                NotificationHandler.ShowNotification("Error", ex.Message, NotificationType.Error,
                    "MainNotificationArea");
            }
        }

        public async Task HandleAsync(AppEvent message, CancellationToken cancellationToken)
        {
            switch (message.Entity)
            {
                case Entity.Tow:
                    switch (message.Action)
                    {
                        case ActionType.Add:
                            await GetTows();
                            break;
                        case ActionType.AddImages:
                            await AddImagesToEntity(Entity.Tow, message.Id.GetValueOrDefault(), message.Location,
                                message.Images!);
                            break;
                        case ActionType.Clear:
                            TowSearchTerm = string.Empty;
                            _filter = 0;
                            await GetTows();
                            break;
                        case ActionType.SendEmail:
                            await SendEmail(1, message.EmailMessage, message.Item);
                            break;
                    }

                    break;
                case Entity.VisitorCall:
                    if (message.Action == ActionType.Delete || message.Action == ActionType.Update)
                        await Application.Current.Dispatcher.Invoke(async () =>
                            await GetByPhone(message.Item));
                    break;
                case Entity.Account:
                    switch (message.Action)
                    {
                        case ActionType.AddImages:
                            await AddImagesToAccount(message.Id.GetValueOrDefault(), message.Location,
                                message.Images!);
                            break;
                    }

                    break;
                case Entity.TowRequest:
                    switch (message.Action)
                    {
                        case ActionType.Add:
                        case ActionType.Delete:
                        case ActionType.Create:
                        case ActionType.Refresh:
                        case ActionType.RefreshList:
                            await UpdateTowRequestBadge();
                            break;
                        case ActionType.Update:
                            await ShowTowRequestDetail(message.Id);
                            break;
                    }

                    break;
                case Entity.Checklist:
                    if (message.Action is ActionType.Add or ActionType.Load) await GetActiveChecklistItems();
                    break;
                case Entity.VisitorList:
                    if (message.Action == ActionType.SendEmail)
                        await SendEmail(1, message.EmailMessage, message.Item);
                    else if (message.Action == ActionType.Update)
                        await Application.Current.Dispatcher.Invoke(async () =>
                            await OpenVisitorEmailsListAsync(message.Id));
                    break;
                case Entity.PropMgmtMoveOutReport:
                    if (message.Action == ActionType.SendEmail)
                        await SendEmail(1, message.EmailMessage, "PTROI", false);
                    break;
                case Entity.OnProperty:
                    if (message.Action == ActionType.Update)
                        await Application.Current.Dispatcher.Invoke(async () =>
                            await ShowOnPropertyDetailView(message.Id));
                    break;
                case Entity.PropertyDetail:
                    if (message.Action == ActionType.SendEmail) await SendEmail(1, message.EmailMessage, message.Item);
                    break;
                case Entity.SentForm:
                    if (message.Action == ActionType.NewItem) await SendEmail(1, message.EmailMessage, message.Item);
                    break;
            }
        }

        public async Task HandleAsync(ClientEvent clientEvent, CancellationToken cancellationToken)
        {
            switch (clientEvent.Entity)
            {
                case Entity.Tow:
                    if (clientEvent.Action == ActionType.Add || clientEvent.Action == ActionType.Delete)
                        await SendClientEvent(new ClientEvent
                        {
                            Action = clientEvent.Action, Entity = Entity.Tow, Locations = clientEvent.Locations
                        });
                    else if (clientEvent.Action == ActionType.RetrieveSearchTerm)
                        await SendClientEvent(clientEvent);
                    break;
                case Entity.TowRequest:
                    if (clientEvent.Action is ActionType.Add or ActionType.Delete or ActionType.Create or ActionType.Refresh or ActionType.RefreshList)
                        await SendClientEvent(new ClientEvent
                        {
                            Action = clientEvent.Action,
                            Entity = Entity.TowRequest,
                            Locations = clientEvent.Locations
                        });
                    break;
                case Entity.Checklist:
                    if (clientEvent.Action is ActionType.Add or ActionType.Delete or ActionType.Load)
                        await SendClientEvent(new ClientEvent
                        {
                            Action = clientEvent.Action,
                            Entity = Entity.Checklist,
                            Locations = clientEvent.Locations
                        });
                    break;
                case var _ when clientEvent.Action is ActionType.Kill or ActionType.Message:
                    await SendClientEvent(new ClientEvent
                    {
                        Action = clientEvent.Action, Message = clientEvent.Message, Locations = clientEvent.Locations
                    });
                    break;
                case Entity.Visitor:
                    if (clientEvent.Action == ActionType.Delete)
                        await SendClientEvent(new ClientEvent
                        {
                            Entity = Entity.Visitor,
                            Action = ActionType.Delete,
                            Message = clientEvent.Message,
                            EntityId = clientEvent.EntityId,
                            Locations = clientEvent.Locations
                        });
                    break;
                case Entity.Document:
                    if (clientEvent.Action == ActionType.Add || clientEvent.Action == ActionType.Delete)
                        await SendClientEvent(new ClientEvent
                        {
                            Entity = Entity.Document,
                            Action = ActionType.Add,
                            Locations = clientEvent.Locations,
                            EntityId = clientEvent.EntityId
                        });
                    break;
                case Entity.Account:
                    if (clientEvent.Action == ActionType.Add || clientEvent.Action == ActionType.Delete)
                        await SendClientEvent(new ClientEvent
                            { Entity = Entity.Account, Action = clientEvent.Action, Locations = clientEvent.Locations });
                    break;
                case Entity.OnProperty:
                    if (clientEvent.Action == ActionType.Add || clientEvent.Action == ActionType.Delete)
                        await SendClientEvent(new ClientEvent
                            { Action = ActionType.Add, Entity = Entity.OnProperty, Locations = clientEvent.Locations });
                    break;
                case Entity.Vehicle:
                    if (clientEvent.Action == ActionType.Add || clientEvent.Action == ActionType.Delete)
                        await SendClientEvent(new ClientEvent
                        {
                            Action = ActionType.Add,
                            Entity = Entity.Vehicle,
                            EntityId = clientEvent.EntityId
                        });
                    break;
                case Entity.EquipmentTow:
                    if (clientEvent.Action == ActionType.Add)
                        await SendClientEvent(new ClientEvent
                            { Action = ActionType.Add, Entity = Entity.EquipmentTow, Locations = clientEvent.Locations });
                    break;
                case Entity.User:
                    if (clientEvent.Action == ActionType.Add)
                        await SendClientEvent(new ClientEvent
                            { Action = ActionType.Add, Entity = Entity.User, Locations = clientEvent.Locations });
                    break;
                default:
                {
                    if (clientEvent.Action == ActionType.Message)
                        await SendClientEvent(new ClientEvent
                        {
                            Action = ActionType.Message,
                            Message = clientEvent.Message,
                            Locations = clientEvent.Locations
                        });
                    break;
                }
            }
        }

#if REPEAT // IccAnnualReport in MainViewModel.IccReportAndMigration.cs opens IccAnnualViewModel; ReportGenerationHelper is not in source
        public async Task IccAnnualReport()
        {
            var folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog { Description = "Select a folder" };
            if (folderBrowserDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK) return;

            var remainderCallViewModel = await _accountRepository.GetIccAnnualReminder();
            ReportGenerationHelper.CreateIccAnnualCallLog(remainderCallViewModel, folderBrowserDialog.SelectedPath,
                AppState.SelectedLocations.FirstOrDefault(), AppState.DefaultValues!);
            Process.Start(new ProcessStartInfo("explorer.exe", folderBrowserDialog.SelectedPath));
        }
#endif

        public void KeyPressed(KeyEventArgs e)
        {
            switch (e.Key)
            {
                case Key.F1:
                    ShowHelp();
                    break;
            }
        }

        public async Task KeyPressedSearchBox(Key key)
        {
            switch (key)
            {
                case Key.Enter:
                    await GetTows();
                    break;
            }
        }

        public async Task Logout()
        {
            AppState.Token = null;
            AppState.DefaultValues.Clear();
            AppState.SelectedLocations.Clear();

            await DisconnectFromHub();

            await _windowManager.ShowWindowAsync(new UserLoginViewModel(_mapper, _httpClientFactory));

            await TryCloseAsync();
        }

        public async Task MergeDuplicateVehicles()
        {
            var vmSettings = new ConfirmationDialogViewModel("Merge duplicate visitor vehicls?", "Merge");
            var userConfirmation = await _windowManager.ShowDialogAsync(vmSettings);
            if (userConfirmation != true) return;

            try
            {
                var recordsAffected = await _visitorVehicleRepository.MergeDuplicates();
                NotificationHandler.ShowNotification("Duplicates Merged",
                    $"{recordsAffected} duplicate vehicle(s) merged.", NotificationType.Success, null, 5000);
            }
            catch (AppException ex)
            {
                NotificationHandler.ShowNotification("Unable to Merge Duplicates", ex.Message);
            }
        }

#if REPEAT // MigrateOnHolds in MainViewModel.IccReportAndMigration.cs opens MigrateOnHoldsViewModel; PathRepository.MigrateOnHolds is not in source
        public async Task MigrateOnHolds()
        {
            var msgBoxViewModel = new ConfirmationDialogViewModel("Migrate all on holds to requested?");
            var examination = await _windowManager.ShowDialogAsync(msgBoxViewModel);
            if (examination != true) return;
            var success = await _pathRepository.MigrateOnHolds();
            switch (success)
            {
                case true:
                    NotificationHandler.ShowMaterialNotification("On holds migrated", "Success",
                        NotificationType.Success);
                    break;
                default:
                    NotificationHandler.ShowMaterialNotification("On holds not migrated", "Failure",
                        NotificationType.Error);
                    break;
            }
        }
#endif

        public async Task NewDoNotTow()
        {
            var vmDnt = new DoNotTowDetailViewModel(_windowManager, _eventAggregator, _httpClientFactory);
            await _windowManager.ShowDialogAsync(vmDnt);
            await _eventAggregator.PublishOnCurrentThreadAsync(new AppEvent { Entity = Entity.DoNotTow });
        }

#if REPEAT // NewOnProperty in MainViewModel.NewRecords.cs opens OnPropertyDetailViewModel
        public async Task NewOnProperty()
        {
            var viewModel = new OnPropertyFormViewModel(_mapper, _httpClientFactory);
            await _windowManager.ShowDialogAsync(viewModel);

            await _eventAggregator.PublishOnCurrentThreadAsync(new AppEvent { Entity = Entity.OnProperty1 });
        }
#endif

        public async Task NewSignOrder()
        {
#if NOT_IN_SOURCE // the Shell window and its overlay storyboard
            if (Application.Current.MainWindow is Shell mainWindow) mainWindow.BeginStoryBoard("OverlayVisible");
#endif
            var viewModel = new SignDetailViewModel(_windowManager, _eventAggregator, _mapper, _httpClientFactory);
            await _windowManager.ShowDialogAsync(viewModel);
        }

        public async Task NewTowRequest()
        {
            var vmTowRequest = new TowRequestViewModel(_windowManager, _eventAggregator, _mapper, _httpClientFactory);
            await _windowManager.ShowDialogAsync(vmTowRequest);
            await _eventAggregator.PublishOnCurrentThreadAsync(new AppEvent());
        }

#if NOT_IN_SOURCE // VehicleProcessingRepository.GetFromDispatchLog, the VehicleProcessingDto fields and CommonConverters; DispatchLog opens the dispatch log screen
        public async Task PrintDispatchLog()
        {
            var folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog { Description = "Select a folder" };
            if (folderBrowserDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK) return;

            List<VehicleProcessingDto>? vehicleProcessingDtos;

            try
            {
                vehicleProcessingDtos = await _vehicleProcessingRepository.GetFromDispatchLog();

                if (!vehicleProcessingDtos.Any())
                {
                    var emptyfileName = $"DispatchLog {DateTime.Now:yyyy-MM-dd}.html";
                    var path = Path.Combine(folderBrowserDialog.SelectedPath, emptyfileName);
                    await File.WriteAllTextAsync(path, "<html><body>Dispatch log is empty.</body></html>");
                    NotificationHandler.ShowMaterialNotification("Warning", "Dispatch log is empty.",
                        NotificationType.Warning);

                    var emptyStartInfo = new ProcessStartInfo(path) { UseShellExecute = true };
                    Process.Start(emptyStartInfo);
                    return;
                }

                var fileName = $"DispatchLog {DateTime.Now:yyyy-MM-dd}.html";
                var saveDirectory = folderBrowserDialog.SelectedPath;
                var filePath = Path.Combine(saveDirectory, fileName);
                var sb = new StringBuilder();

                sb.Append(
                        "<html><style>td,th{padding: 5px !important; border: 1px silver solid; text-align: left; font-size:9pt}th{font-weight: 600} table body tr:hover td:hover{background-color: #c5e9f7}</style><table style='width:100%;border-collapse:collapse'><thead><tr>")
                    .Append($"<th>Plate</th>")
                    .Append($"<th>State</th>")
                    .Append($"<th>Space #</th>")
                    .Append($"<th>Location</th>")
                    .Append($"<th>Reason</th>")
                    .Append($"<th>Make</th>")
                    .Append($"<th>Color</th>")
                    .Append($"<th>Time Out</th>")
                    .Append($"<th>From</th>")
                    .Append($"<th>To</th>")
                    .Append("</tr></thead><tbody>");
                foreach (var vehicle in vehicleProcessingDtos)
                {
                    sb.Append("<tr>")
                        .Append($"<td>{CommonConverters.FormatLicensePlate(vehicle.LicensePlate)}</td>")
                        .Append($"<td>{CommonConverters.FormatState(vehicle.State)}</td>")
                        .Append($"<td>{vehicle.SpaceNumber}</td>")
                        .Append($"<td>{vehicle.Location?.Name}</td>")
                        .Append($"<td>{vehicle.Reason?.Reason}</td>")
                        .Append($"<td>{vehicle.Make}</td>")
                        .Append($"<td>{vehicle.Color?.Color}</td>")
                        .Append($"<td>{CommonConverters.NullableDateTimeToString(vehicle.TimeOut)}</td>")
                        .Append($"<td>{vehicle.MovedFrom}</td>")
                        .Append($"<td>{vehicle.MovedTo}</td>")
                        .Append("</tr>");
                }

                sb.Append("</tbody></table></html>");

                await File.WriteAllTextAsync(filePath, sb.ToString());
                var startInfo = new ProcessStartInfo(filePath) { UseShellExecute = true };
                Process.Start(startInfo);
            }
            catch (AppException ex)
            {
                NotificationHandler.ShowMaterialNotification("Error", ex.Message, NotificationType.Error);
            }
        }
#endif

        public async Task PruneImages()
        {
            var folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog { Description = "Select a folder" };
            if (folderBrowserDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK) return;

            var fileNamesResult = await _httpClientFactory.CreateClient("api")
                .GetAsync($"Vehicle/ImageFilenames");
            if (!fileNamesResult.IsSuccessStatusCode)
                throw new AppException(await fileNamesResult.Content.ReadAsStringAsync());

            var serviceFilenames =
                JsonConvert.DeserializeObject<List<VehicleImageDto>>(await fileNamesResult.Content.ReadAsStringAsync())
                ?? new List<VehicleImageDto>();
            var serviceNestedFilenames = serviceFilenames.Select(d => $"{d.VehicleId}/{d.Name}").ToList();

            var directoryFiles = Directory.GetFiles(folderBrowserDialog.SelectedPath, "*.*",
                SearchOption.AllDirectories).ToList();
            var directoryNestedFiles = new List<string>();
            foreach (var directoryFile in directoryFiles)
            {
                var file = new FileInfo(directoryFile);
                var nested = $"{file.Directory?.Name}/{file.Name}";
                directoryNestedFiles.Add(nested);
            }

            var deleteFiles = new List<string>();
            foreach (var nested in directoryNestedFiles)
            {
                if (serviceNestedFilenames.Contains(nested)) continue;
                deleteFiles.Add(nested);

                if (deleteFiles.Count % 200 != 0) continue;
                var jsonString = JsonConvert.SerializeObject(deleteFiles);
                var response = await _httpClientFactory.CreateClient("api")
                    .PostAsync("Vehicle/PruneImages", new StringContent(jsonString));
                NotificationHandler.ShowMaterialNotification("Files Deleted",
                    await response.Content.ReadAsStringAsync(), NotificationType.Success);
                deleteFiles.Clear();
            }

            if (deleteFiles.Count > 0)
            {
                var jsonString = JsonConvert.SerializeObject(deleteFiles);
                var response = await _httpClientFactory.CreateClient("api")
                    .PostAsync("Vehicle/PruneImages", new StringContent(jsonString));
                NotificationHandler.ShowMaterialNotification("Files Deleted",
                    await response.Content.ReadAsStringAsync(), NotificationType.Success);
            }
        }

        public async void QuitApp()
        {
            await DisconnectFromHub();
            Application.Current.Shutdown();
        }

        public async Task SearchTextChanged()
        {
            if (string.IsNullOrEmpty(TowSearchTerm)) await GetTows();
        }

        public async void SelectedLocationsChanged()
        {
            AppState.SelectedLocations.Clear();
            AppState.SelectedLocations.AddRange(Locations!.Where(l => l.IsSelected).Select(l => l.LocationId));

            LocationsText = AppState.SelectedLocations.Count == Locations!.Count
                ? $"Locations (All)"
                : $"Locations ({AppState.SelectedLocations.Count})";

            await GetTows();
            await GetActiveChecklistItems();
            await UpdateTowRequestBadge();
        }

        #endregion
    }
}
