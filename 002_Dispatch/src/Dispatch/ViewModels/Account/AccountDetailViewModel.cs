/*
 * Drives a WPF account-detail screen. The constructor builds one repository per data area from the
 * injected IHttpClientFactory, subscribes to the event aggregator, and requests the account and
 * its warnings by id. Most tabs load lazily through ActiveTabChanged, which keeps per-tab flags so
 * each tab's data is fetched once per screen. Setters raise change notification only when the
 * value differs, and they also notify the computed properties that read them, so guards and
 * visibility flags follow Account, Warnings, ParkingRules and SelectedTabIndex. An AppException
 * from a load or a dialog action becomes a notification in "AccountDetailNotificationArea" rather
 * than propagating.
 */
using AutoMapper;
using Caliburn.Micro;
using Common.DTOs.Account;
using Common.DTOs.AccountUpdate;
using Common.DTOs.ExtendedStay;
using Common.DTOs.OnHold;
using Common.DTOs.Visitor;
using Dispatch.Classes;
using Dispatch.Exceptions;
using Dispatch.Models;
using Dispatch.Models.Account;
using Dispatch.Providers;
using Dispatch.Services;
using Dispatch.Static;
using Microsoft.Win32;
using Notification.Wpf;
using System.Net.Http;
using System.Windows;
using System.Windows.Media;
using MaterialDesignThemes.Wpf;
using Dispatch.ViewModels.AccountUpdate;

namespace Dispatch.ViewModels.Account
{
    public partial class AccountDetailViewModel : Screen, IHandle<AppEvent>
    {
        /// <summary>
        /// Every repository is created in the constructor from the same client factory and is only
        /// assigned there, so each lives exactly as long as this screen.
        /// </summary>
        readonly AccountNoteRepository _accountNoteRepository;
        readonly AccountRepository _accountRepository;
        readonly AccountUpdateRepository _accountUpdateRepository;
        readonly AccountWarningRepository _accountWarningRepository;
        readonly AuthorizedCallerRepository _authorizedCallerRepository;
        readonly BannedVehicleRepository _banVehicleRepository;
        readonly DocumentRepository _documentRepository;
        readonly ELocateRepository _eLocateRepository;
        readonly EmailAddressRepository _emailAddressRepository;
        readonly IEventAggregator _eventAggregator;
        readonly ExtendedStayRepository _extendedStayRepository;
        readonly IHttpClientFactory _httpClientFactory;
        readonly IMapper _mapper;
        readonly OnHoldRepository _onHoldRepository;
        readonly ParkingRuleRepository _parkingRuleRepository;
        readonly PropertyManagementRepository _propertyManagementRepository;
        readonly RestrictedResidentRepository _restrictedResidentRepository;
        readonly SystemLogRepository _systemLogRepository;
        readonly VisitorCallRepository _visitorCallRepository;
        readonly VoidedStickerRepository _voidedStickerRepository;
        readonly IWindowManager _windowManager;

        /// <summary>
        /// Replacing this list through CallPatrol raises change notification, but adding to or
        /// removing from it in place does not, because a plain List has no change events.
        /// </summary>
        List<string> callPatrol = new() { "CALL", "PATROL" };
        List<BindableDayOfWeek> dayOfWeeks = new();
        /// <summary>
        /// These flags, together with _notesLoaded, _parkingRulesLoaded, _visitorDataLoaded and
        /// _voidedStickersLoaded, record which tabs ActiveTabChanged has filled. Each flag is set
        /// only after every awaited load for its tab has finished. If a load throws, the flag stays
        /// false and the tab is fetched again the next time it is selected.
        /// </summary>
        bool _eRelosLoaded;
        /// <summary>
        /// DateTime.Today carries a time of midnight, so the extended-stay date starts as today's
        /// date with no time part.
        /// </summary>
        DateTime _extEndDate = DateTime.Today;
        bool _notesLoaded;
        DateTime? _oldOnHoldEndDate;
        DateTime? _oldOnHoldStartDate;
        bool _parkingRulesLoaded;
        List<StickerModel>? _stickers;
        bool _visitorDataLoaded;
        bool _voidedStickersLoaded;
        AccountDetailModel? account;
        BindableCollection<AccountNoteModel> accountNotes;
        BindableCollection<AccountUpdateListDto> accountUpdates;
        BindableCollection<BannedVehicleModel> bannedVehicles;
        PoliceDeptProvider deptProvider = new();
        PackIcon docsButtonBadgeIcon;
        BindableCollection<ExtendedStayDto> extendedStays;
        DateTime holdEndDate;
        bool holdEndDialogIsOpen;
        DateTime holdEndTime;
        DateTime holdStartDate;
        bool holdStartDialogIsOpen;
        DateTime holdStartTime;
        BindableCollection<LocationModel> locations;
        string? newStickerText;
        string? newVisitorAddressText;
        BindableCollection<OnHoldDto> onHolds;
        BindableCollection<ParkingRuleModel>? parkingRules;
        BindableCollection<Classes.PeriodLengthItem> periodLengths;
        Common.DTOs.Police.PoliceDepartmentNameDto? policeDepartment;
        BindableCollection<RestrictedResidentDto> restrictedResidents;
        string? screenTitle;
        string? searchTerm;
        int selectedTabIndex;
        DateTime? startTime;
        bool startTimeDialogIsOpen;
        VehicleModelProvider vehicleProvider = new();
        BindableCollection<VisitorAddressModel> visitorAddresses;
        BindableCollection<StickerModel> voidedStickers;
        BindableCollection<AccountWarningDto> warnings;

        /// <summary>
        /// Fields are assigned before Initialize, GetAccount and GetAccountWarnings run, so those
        /// calls see fully built repositories. The id is kept only in the title and is passed to
        /// the two requests.
        /// </summary>
        public AccountDetailViewModel(int id, IWindowManager windowManager, IEventAggregator eventAggregator,
            IMapper mapper,
            IHttpClientFactory httpClientFactory)
        {
            _windowManager = windowManager;
            _eventAggregator = eventAggregator;
            _mapper = mapper;
            // Caliburn.Micro delivers messages to handlers subscribed this way on a background
            // thread. That means AppEvent handling can run off the UI thread, and it can run
            // before Account has arrived.
            _eventAggregator.SubscribeOnBackgroundThread(this);

            _httpClientFactory = httpClientFactory;
            // AccountRepository and EmailAddressRepository also get the AutoMapper instance; the
            // other repositories get only the client factory.
            _accountRepository = new AccountRepository(mapper, _httpClientFactory);
            _documentRepository = new DocumentRepository(httpClientFactory);
            _eLocateRepository = new ELocateRepository(_httpClientFactory);
            _authorizedCallerRepository = new AuthorizedCallerRepository(_httpClientFactory);
            _emailAddressRepository = new EmailAddressRepository(mapper, _httpClientFactory);
            _parkingRuleRepository = new ParkingRuleRepository(_httpClientFactory);
            _visitorCallRepository = new VisitorCallRepository(_httpClientFactory);
            _voidedStickerRepository = new VoidedStickerRepository(_httpClientFactory);
            _systemLogRepository = new SystemLogRepository(httpClientFactory);
            _propertyManagementRepository = new PropertyManagementRepository(httpClientFactory);
            _accountNoteRepository = new AccountNoteRepository(httpClientFactory);
            _banVehicleRepository = new BannedVehicleRepository(httpClientFactory);
            _accountWarningRepository = new AccountWarningRepository(httpClientFactory);
            _accountUpdateRepository = new AccountUpdateRepository(httpClientFactory);
            _extendedStayRepository = new ExtendedStayRepository(httpClientFactory);
            _restrictedResidentRepository = new RestrictedResidentRepository(httpClientFactory);
            _onHoldRepository = new OnHoldRepository(httpClientFactory);

            Initialize();

            // For example, an id of 42 gives the title "Account Detail (42)".
            ScreenTitle = $"Account Detail ({id})";
            GetAccount(id);
            GetAccountWarnings(id);
        }

        /// <summary>
        /// When Account is replaced, the setter also notifies each computed property that reads it.
        /// A new property derived from Account must be added to this list, or the view will keep
        /// showing its old value. Equals uses whatever equality AccountDetailModel defines. If that
        /// is reference equality, editing the same instance and assigning it back fires no
        /// notification.
        /// </summary>
        public AccountDetailModel? Account
        {
            get => account;
            set
            {
                if (Equals(account, value)) return;
                account = value;
                NotifyOfPropertyChange(() => Account);
                NotifyOfPropertyChange(() => CanEditPropertyManagement);
                NotifyOfPropertyChange(() => RemoveHoldBtnVisisble);
                NotifyOfPropertyChange(nameof(PasswordBackground));
                NotifyOfPropertyChange(() => MaxConsectiveDaysVisible);
                NotifyOfPropertyChange(() => NeedsWeeklyStartDay);
            }
        }

        /// <summary>
        /// The collection setters notify only when the whole collection is replaced. Items added to
        /// the same BindableCollection raise the collection's own change events instead.
        /// </summary>
        public BindableCollection<AccountNoteModel> AccountNotes
        {
            get => accountNotes;
            set
            {
                if (Equals(accountNotes, value)) return;
                accountNotes = value;
                NotifyOfPropertyChange(() => AccountNotes);
            }
        }

        public BindableCollection<AccountUpdateListDto> AccountUpdates
        {
            get => accountUpdates;
            set
            {
                if (Equals(accountUpdates, value)) return;
                accountUpdates = value;
                NotifyOfPropertyChange(() => AccountUpdates);
            }
        }

        /// <summary>
        /// This value is computed on every read and has no change notification, so the view sees
        /// the user's role as it was when the binding read it.
        /// </summary>
        public bool AllowAddAddressVisible => AppState.UserIsManager();

        public BindableCollection<BannedVehicleModel> BannedVehicles
        {
            get => bannedVehicles;
            set
            {
                if (Equals(bannedVehicles, value)) return;
                bannedVehicles = value;
                NotifyOfPropertyChange(() => BannedVehicles);
            }
        }

        public List<string> CallPatrol
        {
            get => callPatrol;
            set
            {
                if (Equals(callPatrol, value)) return;
                callPatrol = value;
                NotifyOfPropertyChange(() => CallPatrol);
            }
        }

        /// <summary>
        /// The comparison is lifted over null, so a null Warnings gives false and adding is blocked
        /// until warnings load. For example, 2 warnings gives true and 3 gives false. The value is
        /// re-read only when the Warnings setter fires, so adding to the same collection in place
        /// does not refresh it.
        /// </summary>
        public bool CanAddAccountWarning => Warnings?.Count < 3;

        /// <summary>
        /// By Caliburn.Micro convention, a property with the Can prefix enables or disables the
        /// action method of the same name.
        /// </summary>
        public bool CanCopyEreloAddresses => AppState.UserIsManager();

        public bool CanDelete => AppState.UserIsManager();

        /// <summary>
        /// This is false both when ParkingRules is null and when it is empty. The ParkingRules
        /// setter notifies it.
        /// </summary>
        public bool CanDeleteAllRules => ParkingRules?.Count > 0;

        /// <summary>
        /// This is false until an account is loaded, and stays false if the loaded account has no
        /// PropertyManagement.
        /// </summary>
        public bool CanEditPropertyManagement => Account?.PropertyManagement != null;

        public List<BindableDayOfWeek> DaysOfWeek
        {
            get => dayOfWeeks;
            set
            {
                if (Equals(dayOfWeeks, value)) return;
                dayOfWeeks = value;
                NotifyOfPropertyChange(() => DaysOfWeek);
            }
        }

        public PackIcon DocsButtonBadgeIcon
        {
            get => docsButtonBadgeIcon;
            set
            {
                if (Equals(docsButtonBadgeIcon, value)) return;
                docsButtonBadgeIcon = value;
                NotifyOfPropertyChange(() => DocsButtonBadgeIcon);
            }
        }

        public DateTime ExtendedStayDate
        {
            get => _extEndDate;
            set
            {
                if (Equals(_extEndDate, value)) return;
                _extEndDate = value;
                NotifyOfPropertyChange(() => ExtendedStayDate);
            }
        }

        public BindableCollection<ExtendedStayDto> ExtendedStays
        {
            get => extendedStays;
            set
            {
                if (Equals(extendedStays, value)) return;
                extendedStays = value;
                NotifyOfPropertyChange(() => ExtendedStays);
            }
        }

        public DateTime HoldEndDate
        {
            get => holdEndDate;
            set
            {
                if (Equals(holdEndDate, value)) return;
                holdEndDate = value;
                NotifyOfPropertyChange(() => HoldEndDate);
            }
        }

        /// <summary>
        /// The dialog-open flags compare with == because they are plain bools. The view opens and
        /// closes the dialog by binding to them.
        /// </summary>
        public bool HoldEndDialogIsOpen
        {
            get => holdEndDialogIsOpen;
            set
            {
                if (holdEndDialogIsOpen == value) return;
                holdEndDialogIsOpen = value;
                NotifyOfPropertyChange(() => HoldEndDialogIsOpen);
            }
        }

        public DateTime HoldEndTime
        {
            get => holdEndTime;
            set
            {
                if (Equals(holdEndTime, value)) return;
                holdEndTime = value;
                NotifyOfPropertyChange(() => HoldEndTime);
            }
        }

        public DateTime HoldStartDate
        {
            get => holdStartDate;
            set
            {
                if (Equals(holdStartDate, value)) return;
                holdStartDate = value;
                NotifyOfPropertyChange(() => HoldStartDate);
            }
        }

        public bool HoldStartDialogIsOpen
        {
            get => holdStartDialogIsOpen;
            set
            {
                if (holdStartDialogIsOpen == value) return;
                holdStartDialogIsOpen = value;
                NotifyOfPropertyChange(() => HoldStartDialogIsOpen);
            }
        }

        public DateTime HoldStartTime
        {
            get => holdStartTime;
            set
            {
                if (Equals(holdStartTime, value)) return;
                holdStartTime = value;
                NotifyOfPropertyChange(() => HoldStartTime);
            }
        }

        public BindableCollection<LocationModel> Locations
        {
            get => locations;
            set
            {
                if (Equals(locations, value)) return;
                locations = value;
                NotifyOfPropertyChange(() => Locations);
            }
        }

        /// <summary>
        /// The pattern is tested against a nullable value, so a null Account, or any PeriodLength
        /// other than 1 or 2, gives false.
        /// </summary>
        public bool MaxConsectiveDaysVisible => Account?.PeriodLength is 1 or 2;

        /// <summary>
        /// The null-coalescing operator makes this true whenever the lifted value is null,
        /// including before Account loads. The other Account-based flags default to false instead.
        /// </summary>
        public bool NeedsWeeklyStartDay => Account?.FixedPeriod ?? true;

        /// <summary>
        /// The comparison is ordinal, so a change of case alone, such as "abc" to "ABC", counts as
        /// a change and raises notification.
        /// </summary>
        public string? NewStickerText
        {
            get => newStickerText;
            set
            {
                if (string.Equals(newStickerText, value, StringComparison.Ordinal)) return;
                newStickerText = value;
                NotifyOfPropertyChange(() => NewStickerText);
            }
        }

        public string? NewVisitorAddressText
        {
            get => newVisitorAddressText;
            set
            {
                if (string.Equals(newVisitorAddressText, value, StringComparison.Ordinal)) return;
                newVisitorAddressText = value;
                NotifyOfPropertyChange(() => NewVisitorAddressText);
            }
        }

        public BindableCollection<OnHoldDto> OnHolds
        {
            get => onHolds;
            set
            {
                if (Equals(onHolds, value)) return;
                onHolds = value;
                NotifyOfPropertyChange(() => OnHolds);
            }
        }

        /// <summary>
        /// Only this class can replace the rules list. Each replacement also re-evaluates
        /// CanDeleteAllRules.
        /// </summary>
        public BindableCollection<ParkingRuleModel>? ParkingRules
        {
            get => parkingRules;
            private set
            {
                if (Equals(parkingRules, value)) return;
                parkingRules = value;
                NotifyOfPropertyChange(() => ParkingRules);
                NotifyOfPropertyChange(() => CanDeleteAllRules);
            }
        }

        /// <summary>
        /// A null, empty or whitespace-only password gives white; any other value gives light
        /// yellow. Both are shared static brushes.
        /// </summary>
        public Brush PasswordBackground =>
            string.IsNullOrWhiteSpace(Account?.AccountPassword)
                ? Brushes.White
                : Brushes.LightYellow;

        public BindableCollection<Classes.PeriodLengthItem> PeriodLengths
        {
            get => periodLengths;
            set
            {
                if (Equals(periodLengths, value)) return;
                periodLengths = value;
                NotifyOfPropertyChange(() => PeriodLengths);
            }
        }

        public Common.DTOs.Police.PoliceDepartmentNameDto? PoliceDepartment
        {
            get => policeDepartment;
            set
            {
                if (Equals(policeDepartment, value)) return;
                policeDepartment = value;
                NotifyOfPropertyChange(() => PoliceDepartment);
            }
        }

        public PoliceDeptProvider PoliceDeptProvider
        {
            get => deptProvider;
            set
            {
                if (Equals(deptProvider, value)) return;
                deptProvider = value;
                NotifyOfPropertyChange(() => PoliceDeptProvider);
            }
        }

        /// <summary>
        /// Comparing with true turns the null produced by a missing Account into false. Otherwise
        /// the button shows when either hold date has a value.
        /// </summary>
        public bool RemoveHoldBtnVisisble =>
            Account?.OnHoldStartDate.HasValue == true || Account?.OnHoldEndDate.HasValue == true;

        public BindableCollection<RestrictedResidentDto> RestrictedResidents
        {
            get => restrictedResidents;
            set
            {
                if (Equals(restrictedResidents, value)) return;
                restrictedResidents = value;
                NotifyOfPropertyChange(() => RestrictedResidents);
            }
        }

        /// <summary>
        /// Index 5 is also the index ActiveTabChanged uses for extended stays. The SelectedTabIndex
        /// setter notifies this property so the view's default button switches with the tab.
        /// </summary>
        public bool SaveExtStayButtonIsDefault => SelectedTabIndex == 5;

        public string? ScreenTitle
        {
            get => screenTitle;
            set
            {
                if (string.Equals(screenTitle, value, StringComparison.Ordinal)) return;
                screenTitle = value;
                NotifyOfPropertyChange(() => ScreenTitle);
            }
        }

        public string? SearchTerm
        {
            get => searchTerm;
            set
            {
                if (string.Equals(searchTerm, value, StringComparison.Ordinal)) return;
                searchTerm = value;
                NotifyOfPropertyChange(() => SearchTerm);
            }
        }

        /// <summary>
        /// Changing the index does not load any data by itself; loading happens only when the view
        /// invokes ActiveTabChanged.
        /// </summary>
        public int SelectedTabIndex
        {
            get => selectedTabIndex;
            set
            {
                if (selectedTabIndex == value) return;
                selectedTabIndex = value;
                NotifyOfPropertyChange(() => SaveExtStayButtonIsDefault);
                NotifyOfPropertyChange(() => SelectedTabIndex);
            }
        }

        public DateTime? StartTime
        {
            get => startTime;
            set
            {
                if (Equals(startTime, value)) return;
                startTime = value;
                NotifyOfPropertyChange(() => StartTime);
            }
        }

        public bool StartTimeDialogIsOpen
        {
            get => startTimeDialogIsOpen;
            set
            {
                if (startTimeDialogIsOpen == value) return;
                startTimeDialogIsOpen = value;
                NotifyOfPropertyChange(() => StartTimeDialogIsOpen);
            }
        }

        public VehicleModelProvider VehicleModelProvider
        {
            get => vehicleProvider;
            set
            {
                if (Equals(vehicleProvider, value)) return;
                vehicleProvider = value;
                NotifyOfPropertyChange(() => VehicleModelProvider);
            }
        }

        public BindableCollection<VisitorAddressModel> VisitorAddresses
        {
            get => visitorAddresses;
            set
            {
                if (Equals(visitorAddresses, value)) return;
                visitorAddresses = value;
                NotifyOfPropertyChange(() => VisitorAddresses);
            }
        }

        public BindableCollection<StickerModel> VoidedStickers
        {
            get => voidedStickers;
            set
            {
                if (Equals(voidedStickers, value)) return;
                voidedStickers = value;
                NotifyOfPropertyChange(() => VoidedStickers);
            }
        }

        /// <summary>
        /// The lifted comparison gives false both when Warnings is null and when it is empty.
        /// </summary>
        public bool WarningBoxVisible => Warnings?.Count > 0;

        /// <summary>
        /// Both CanAddAccountWarning and WarningBoxVisible read Warnings, so both are notified
        /// whenever the collection is replaced.
        /// </summary>
        public BindableCollection<AccountWarningDto> Warnings
        {
            get => warnings;
            set
            {
                if (Equals(warnings, value)) return;
                warnings = value;
                NotifyOfPropertyChange(() => CanAddAccountWarning);
                NotifyOfPropertyChange(() => WarningBoxVisible);
                NotifyOfPropertyChange(() => Warnings);
            }
        }

        /// <summary>
        /// Tab 0, and any index outside 1 to 6, loads nothing. When a tab's when-guard fails, no
        /// case matches, so a tab that has already loaded costs no request. Tab 5 has no flag and
        /// reloads on every visit, but only while Account is loaded and EsHasExtendedStay is true.
        /// Within a tab the loads run in sequence, and a throw skips the later loads. Only
        /// AppException is caught; any other exception type reaches the caller.
        /// </summary>
        public async Task ActiveTabChanged()
        {
            try
            {
                switch (SelectedTabIndex)
                {
                    // For example, selecting tab 1 twice runs GetParkingRules and
                    // GetAccountUpdates once, provided the first visit succeeded.
                    case 1 when !_parkingRulesLoaded:
                        await GetParkingRules();
                        await GetAccountUpdates();
                        _parkingRulesLoaded = true;
                        break;
                    case 2 when !_eRelosLoaded:
                        await GetELocates();
                        _eRelosLoaded = true;
                        break;
                    case 3 when !_visitorDataLoaded:
                        await GetVisitorAddresses();
                        await GetBannedVehicles();
                        await GetRestrictedResidents();
                        _visitorDataLoaded = true;
                        break;
                    case 4 when !_voidedStickersLoaded:
                        await GetVoidedStickers();
                        _voidedStickersLoaded = true;
                        break;
                    case 5 when Account?.EsHasExtendedStay == true:
                        await GetExtendedStays();
                        break;
                    case 6 when !_notesLoaded:
                        await GetAccountNotes();
                        _notesLoaded = true;
                        break;
                }
            }
            catch (AppException ex)
            {
                // Every handler in this class shows its notification in the same named area.
                NotificationHandler.ShowNotification("Unable to Load Data", ex.Message, NotificationType.Error,
                    "AccountDetailNotificationArea");
            }
        }

        /// <summary>
        /// The null-forgiving operator only silences the compiler. If Account is null, a
        /// NullReferenceException is thrown while building the dialog, before the try block, and is
        /// not caught. The list is fetched again only when the dialog returns true; false or null
        /// leaves it unchanged. Replacing the whole collection raises the AccountUpdates
        /// notification.
        /// </summary>
        public async Task AddAccountUpdate()
        {
            var vm = new AccountUpdateDetailViewModel(_windowManager, _eventAggregator, _httpClientFactory, Account!.AccountId);
            try
            {
                var dlgResult = await _windowManager.ShowDialogAsync(vm);

                if (dlgResult == true)
                {
                    AccountUpdates = new BindableCollection<AccountUpdateListDto>(
                        await _accountUpdateRepository.GetByAccount(Account.AccountId));
                }
            }
            catch (AppException ex)
            {
                NotificationHandler.ShowNotification("Unable to Save Account Update", ex.Message,
                    NotificationType.Error,
                    "AccountDetailNotificationArea");
            }
        }

        public async Task AddAccountWarning()
        {
            // Unlike AddAccountUpdate, this method has no try block, so an AppException from the
            // dialog or from the reload reaches the caller. Warnings are reloaded whatever the
            // dialog returns.
            var vm = new AccountWarningDetailViewModel(Account!, _windowManager, _eventAggregator, _httpClientFactory);

            // The dialog gets no context, and the result of SetOwnerToThis is passed as its window
            // settings.
            await _windowManager.ShowDialogAsync(vm, null, SetOwnerToThis());

            await GetAccountWarnings(Account!.AccountId);
        }

        public async Task AddBannedVehicle()
        {
            await BanVehicle();
        }

        /// <summary>
        /// OpenFileDialog.ShowDialog returns a nullable bool, so only an explicit true goes on;
        /// cancelling or closing the dialog does nothing. Multiselect lets the user send several
        /// files to ProcessFiles in one call.
        /// </summary>
        public async Task AddDocument()
        {
            var ctrl = new OpenFileDialog { Multiselect = true };

            if (ctrl.ShowDialog() == true)
            {
                var paths = ctrl.FileNames;

                // An empty selection skips ProcessFiles entirely. Only an AppException from
                // ProcessFiles is handled; any other exception type escapes.
                if (paths.Count() > 0)
                    try
                    {
                        await ProcessFiles(paths);
                    }
                    catch (AppException ex)
                    {
                        // The error is logged with the local time from DateTime.Now before the
                        // user is told. The log call is awaited before the notification and is
                        // outside any try, so if it throws, no notification is shown and that
                        // exception reaches the caller.
                        await _systemLogRepository.Create(new SystemLogModel
                        {
                            EnteredDate = DateTime.Now, LogLevel = "Error", LogMessage = ex.Message
                        });
                        NotificationHandler.ShowNotification("Unable to Save Document", ex.Message,
                            NotificationType.Error,
                            "AccountDetailNotificationArea");
                    }
            }
        }
    }
}
