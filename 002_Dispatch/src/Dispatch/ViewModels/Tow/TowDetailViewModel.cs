/*
 * A Caliburn.Micro screen that backs the tow detail view, either for an existing tow loaded by id
 * or for a new tow built on construction. The fields hold per-screen repositories, lookup
 * providers, fixed brushes and the bound UI state. Each settable property raises PropertyChanged
 * only when the new value differs from the stored one, so repeated binding writes cause no extra
 * notifications. Both constructors store their injected services and call Initialize before any
 * tow data is loaded. The id constructor also subscribes to the event aggregator and then calls
 * GetTow, while the other builds Tow synchronously and then calls SetLocation.
 */
using AutoMapper;
using Caliburn.Micro;
using Common.Classes;
using Common.DTOs.Account;
using Common.DTOs.User;
using Common.Static;
using Dispatch.Models.TowNote;
using Dispatch.Providers;
using Dispatch.Services;
using Dispatch.Views.Tow;
using NLog;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Json;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Media;
using AccountNameDto = Common.DTOs.Account.AccountNameDto;
using TowStatus = Common.Classes.TowStatus;
using UserNameDto = Common.DTOs.User.UserNameDto;
using Common.DTOs.Police;

namespace Dispatch.ViewModels.Tow;

public partial class TowDetailViewModel : Screen, IHandle<Models.AppEvent>
{
	#region Fields

	/// <summary>
	/// Fixed brushes that the notes tab properties choose between according to whether any tow
	/// notes exist.
	/// </summary>
	private readonly Brush _blackColor = Brushes.Black;
	/// <summary>
	/// Set to true only by the id constructor, so it is false for a new tow; being readonly it
	/// cannot change afterwards, and the CanBillBack and CanChangeLog guards that read it never
	/// need a change notification.
	/// </summary>
	private readonly bool _editing;
	private readonly IEventAggregator _eventAggregator;
	private readonly Brush _grayColor = Brushes.Gray;
	private readonly Brush _greenColor = Brushes.Green;
	private readonly IHttpClientFactory _httpClientFactory;
	private readonly NLog.ILogger _logger;
	private readonly IMapper _mapper;
	private readonly Brush _redColor = Brushes.Red;
	/// <summary>
	/// Assigned only by the id constructor, after Initialize has run, so it stays 0 for a new tow
	/// and Initialize always sees 0.
	/// </summary>
	private readonly int _towId;
	/// <summary>
	/// Despite its name this holds Transparent, so the notes tab gets no visible background when no
	/// notes exist.
	/// </summary>
	private readonly Brush _whiteColor = Brushes.Transparent;
	private readonly IWindowManager _windowManager;
	private readonly Brush _yellowColor = Brushes.Yellow;
	private AccountRepository _accountRepository;
	private bool _allowTriggerLocationSet;
	private ChangeLogRepository _changeLogRepository;
	private ChecklistRepository _checklistRepository;
	private DeletedRecordRepository _deletedRecordRepository;
	private DocumentRepository _documentRepository;
	private ELocateRepository _eLocateRepository;
	private EmailAddressRepository _emailAddressRepository;
	private EmailLogRepository _emailLogRepository;
	private LocationRepository _locationRepository;
	private ParkingRuleRepository _parkingRuleRepository;
	private PoliceDepartmentRepository _policeDepartmentRepository;
	private TowStatus _startingTowStatus;
	private TowNoteRepository _towNoteRepository;
	private TowRepository _towRepository;
	private TowYardRepository _towYardRepository;
	private UserRepository _userRepository;
	private VehicleProcessingRepository _vehicleProcessingRepository;
	/// <summary>
	/// Each provider is created inline so the matching bindable property is never null at first
	/// binding; the property setter can still replace it.
	/// </summary>
	private AccountProvider _accountProvider = new AccountProvider();
	private BindableCollection<AccountNameDto> _accounts;
	private AccountNameDto _accountsListBoxSelectedItem;
	private BindableCollection<Models.ELocateModel> _addresses;
	private Models.ELocateModel _addressListBoxSelectedItem;
	private AddressProvider _addressProvider = new AddressProvider();
	private string _addressText;
	private List<string> _callPatrol;
	private UserNameDto _driverListBoxSelectedItem;
	private DriverProvider _driverProvider = new DriverProvider();
	private BindableCollection<UserNameDto> _drivers;
	private string _gvwr;
	private bool _junkedPanelVisible;
	private List<Models.LocationModel> _locations;
	private object _makeColor;
	private string _makeFromVin;
	private object _modelColor;
	private string _modelFromVin;
	private bool _onHoldWarningVisible;
	/// <summary>
	/// Starts true, unlike the other panel flags, so the owner release panel shows until something
	/// hides it.
	/// </summary>
	private bool _ownerReleasePanelVisible = true;
	private bool _oxcartFeeVisible;
	private ParkingRuleProvider _parkingRuleProvider = new ParkingRuleProvider();
	private DateTime _payDate;
	private bool _payDateDialogIsOpen;
	private DateTime _payTime;
	private BindableCollection<PoliceDepartmentNameDto> _policeDepartments;
	private PoliceDepartmentNameDto _policeDeptListBoxSelectedItem;
	private PoliceDeptProvider _policeDeptProvider = new PoliceDeptProvider();
	private string _reasonText;
	private DateTime _releasedDate;
	private bool _releasedDateTimeDialogIsOpen;
	private DateTime _releasedTime;
	private BindableCollection<UserNameDto> _reportedByList;
	private UserNameDto _reportedByListBoxSelectedItem;
	private DateTime _reportedDate;
	private string _towReasonHint = "Reason for Tow";
	private TowYardProvider _towYardProvider = new TowYardProvider();
	private VehicleBuyerProvider _vehicleBuyerProvider = new VehicleBuyerProvider();
	private VehicleModelProvider _vehicleModelProvider = new VehicleModelProvider();
	/// <summary>
	/// Fixed weight choices with ids 1 to 3; the ids are what identify a weight, while the strings
	/// are what a list shows.
	/// </summary>
	private BindableCollection<Models.VehicleWeightModel> _vehicleWeights = new BindableCollection<Models.VehicleWeightModel>
	{
		new Models.VehicleWeightModel { VehicleWeightId = 1, VehicleWeight = "LIGHT" },
		new Models.VehicleWeightModel { VehicleWeightId = 2, VehicleWeight = "MEDIUM" },
		new Models.VehicleWeightModel { VehicleWeightId = 3, VehicleWeight = "HEAVY" }
	};

	#endregion

	#region Properties

    /// <summary>
    /// Every settable property below follows one pattern: compare with the backing field, return
    /// early when equal, otherwise store the value and raise PropertyChanged with the property
    /// name. Reference types use Equals, so assigning a different collection instance with the same
    /// items still raises the event.
    /// </summary>
    public AccountProvider AccountProvider
    {
        get => _accountProvider;
        set
        {
            if (Equals(_accountProvider, value)) return;

            _accountProvider = value;

            OnPropertyChanged(new PropertyChangedEventArgs(nameof(AccountProvider)));
        }
    }

    /// <summary>
    /// Replacing the collection instance raises Accounts; adding items to the existing
    /// BindableCollection raises its own collection-change events instead.
    /// </summary>
    public BindableCollection<AccountNameDto> Accounts
    {
        get => _accounts;
        set
        {
            if (Equals(_accounts, value)) return;

            _accounts = value;

            OnPropertyChanged(new PropertyChangedEventArgs(nameof(Accounts)));
        }
    }

    public AccountNameDto AccountsListBoxSelectedItem
    {
        get => _accountsListBoxSelectedItem;
        set
        {
            if (Equals(_accountsListBoxSelectedItem, value)) return;

            _accountsListBoxSelectedItem = value;

            OnPropertyChanged(new PropertyChangedEventArgs(nameof(AccountsListBoxSelectedItem)));
        }
    }

    public BindableCollection<Models.ELocateModel> Addresses
    {
        get => _addresses;
        set
        {
            if (Equals(_addresses, value)) return;

            _addresses = value;

            OnPropertyChanged(new PropertyChangedEventArgs(nameof(Addresses)));
        }
    }

    public Models.ELocateModel AddressListBoxSelectedItem
    {
        get => _addressListBoxSelectedItem;
        set
        {
            if (Equals(_addressListBoxSelectedItem, value)) return;

            _addressListBoxSelectedItem = value;

            OnPropertyChanged(new PropertyChangedEventArgs(nameof(AddressListBoxSelectedItem)));
        }
    }

    public AddressProvider AddressProvider
    {
        get => _addressProvider;
        set
        {
            if (Equals(_addressProvider, value)) return;

            _addressProvider = value;

            OnPropertyChanged(new PropertyChangedEventArgs(nameof(AddressProvider)));
        }
    }

    public string AddressText
    {
        get => _addressText;
        set
        {
            // The comparison is ordinal, so a change of case alone, such as "Main St" to "main
            // st", counts as a change and is stored and announced.
            if (string.Equals(_addressText, value, StringComparison.Ordinal)) return;

            _addressText = value;

            OnPropertyChanged(new PropertyChangedEventArgs(nameof(AddressText)));
        }
    }

    /// <summary>
    /// A plain List raises no collection events, so items added to the same instance are not seen
    /// by bindings until a new list is assigned.
    /// </summary>
    public List<string> CallPatrol
    {
        get => _callPatrol;
        set
        {
            if (Equals(_callPatrol, value)) return;

            _callPatrol = value;

            OnPropertyChanged(new PropertyChangedEventArgs(nameof(CallPatrol)));
        }
    }

    /// <summary>
    /// Caliburn.Micro binds a Can-prefixed property as the guard of the action with the remaining
    /// name, so these enable the bill-back and change-log actions only for an existing tow.
    /// </summary>
    public bool CanBillBack => _editing;

    public bool CanChangeLog => _editing;

    public UserNameDto DriverListBoxSelectedItem
    {
        get => _driverListBoxSelectedItem;
        set
        {
            if (Equals(_driverListBoxSelectedItem, value)) return;

            _driverListBoxSelectedItem = value;

            OnPropertyChanged(new PropertyChangedEventArgs(nameof(DriverListBoxSelectedItem)));
        }
    }

    public DriverProvider DriverProvider
    {
        get => _driverProvider;
        set
        {
            if (Equals(_driverProvider, value)) return;

            _driverProvider = value;

            OnPropertyChanged(new PropertyChangedEventArgs(nameof(DriverProvider)));
        }
    }

    public BindableCollection<UserNameDto> Drivers
    {
        get => _drivers;
        set
        {
            if (Equals(_drivers, value)) return;

            _drivers = value;

            OnPropertyChanged(new PropertyChangedEventArgs(nameof(Drivers)));
        }
    }

    /// <summary>
    /// The private setter means only this class fills GVWR; the view can read it but never write
    /// it.
    /// </summary>
    public string GVWR
    {
        get => _gvwr;
        private set
        {
            if (string.Equals(_gvwr, value, StringComparison.Ordinal)) return;

            _gvwr = value;

            OnPropertyChanged(new PropertyChangedEventArgs(nameof(GVWR)));
        }
    }

    public bool JunkedPanelVisible
    {
        get => _junkedPanelVisible;
        set
        {
            if (_junkedPanelVisible == value) return;

            _junkedPanelVisible = value;

            OnPropertyChanged(new PropertyChangedEventArgs(nameof(JunkedPanelVisible)));
        }
    }

    /// <summary>
    /// Same plain-List rule as CallPatrol: only assigning a new list notifies bindings.
    /// </summary>
    public List<Models.LocationModel> Locations
    {
        get => _locations;
        set
        {
            if (Equals(_locations, value)) return;

            _locations = value;

            OnPropertyChanged(new PropertyChangedEventArgs(nameof(Locations)));
        }
    }

    /// <summary>
    /// Typed as object so any value a binding accepts can be stored; only this class can set it.
    /// </summary>
    public object MakeColor
    {
        get => _makeColor;
        private set
        {
            if (Equals(_makeColor, value)) return;

            _makeColor = value;

            OnPropertyChanged(new PropertyChangedEventArgs(nameof(MakeColor)));
        }
    }

    public string MakeFromVin
    {
        get => _makeFromVin;
        private set
        {
            if (string.Equals(_makeFromVin, value, StringComparison.Ordinal)) return;

            _makeFromVin = value;

            OnPropertyChanged(new PropertyChangedEventArgs(nameof(MakeFromVin)));
        }
    }

    public object ModelColor
    {
        get => _modelColor;
        private set
        {
            if (Equals(_modelColor, value)) return;

            _modelColor = value;

            OnPropertyChanged(new PropertyChangedEventArgs(nameof(ModelColor)));
        }
    }

    public string ModelFromVin
    {
        get => _modelFromVin;
        private set
        {
            if (string.Equals(_modelFromVin, value, StringComparison.Ordinal)) return;

            _modelFromVin = value;

            OnPropertyChanged(new PropertyChangedEventArgs(nameof(ModelFromVin)));
        }
    }

    /// <summary>
    /// If TowNotes is null the lifted comparison null &gt; 0 is false, so the transparent brush is
    /// used. With three notes, Count() is 3 and the yellow brush is returned.
    /// </summary>
    public Brush NotesTabBackgroundColor => TowNotes?.Count() > 0 ? _yellowColor : _whiteColor;

    /// <summary>
    /// Fifteen points when at least one note exists, thirteen otherwise, including when TowNotes is
    /// null.
    /// </summary>
    public int NotesTabFontSize => TowNotes?.Count > 0 ? 15 : 13;

    /// <summary>
    /// These three computed properties have no backing field, so the view re-reads them only when a
    /// change notification names them.
    /// </summary>
    public Brush NotesTabForegroundColor => TowNotes?.Count > 0 ? _blackColor : _grayColor;

    public bool OnHoldWarningVisible
    {
        get => _onHoldWarningVisible;
        set
        {
            if (_onHoldWarningVisible == value) return;

            _onHoldWarningVisible = value;

            OnPropertyChanged(new PropertyChangedEventArgs(nameof(OnHoldWarningVisible)));
        }
    }

    public bool OwnerReleasePanelVisible
    {
        get => _ownerReleasePanelVisible;
        set
        {
            if (_ownerReleasePanelVisible == value) return;

            _ownerReleasePanelVisible = value;

            OnPropertyChanged(new PropertyChangedEventArgs(nameof(OwnerReleasePanelVisible)));
        }
    }

    public bool OxcartFeeVisible
    {
        get => _oxcartFeeVisible;
        set
        {
            if (_oxcartFeeVisible == value) return;

            _oxcartFeeVisible = value;

            OnPropertyChanged(new PropertyChangedEventArgs(nameof(OxcartFeeVisible)));
        }
    }

    public ParkingRuleProvider ParkingRuleProvider
    {
        get => _parkingRuleProvider;
        set
        {
            if (Equals(_parkingRuleProvider, value)) return;

            _parkingRuleProvider = value;

            OnPropertyChanged(new PropertyChangedEventArgs(nameof(ParkingRuleProvider)));
        }
    }

    /// <summary>
    /// DateTime.Equals compares ticks alone, so two values with the same ticks but a different Kind
    /// count as equal and raise no change.
    /// </summary>
    public DateTime PayDate
    {
        get => _payDate;
        set
        {
            if (DateTime.Equals(_payDate, value)) return;

            _payDate = value;

            OnPropertyChanged(new PropertyChangedEventArgs(nameof(PayDate)));
        }
    }

    /// <summary>
    /// Bound open state of the pay date dialog; the date and time parts are kept in the separate
    /// PayDate and PayTime fields.
    /// </summary>
    public bool PayDateDialogIsOpen
    {
        get => _payDateDialogIsOpen;
        set
        {
            if (_payDateDialogIsOpen == value) return;

            _payDateDialogIsOpen = value;

            OnPropertyChanged(new PropertyChangedEventArgs(nameof(PayDateDialogIsOpen)));
        }
    }

    public DateTime PayTime
    {
        get => _payTime;
        set
        {
            if (DateTime.Equals(_payTime, value)) return;

            _payTime = value;

            OnPropertyChanged(new PropertyChangedEventArgs(nameof(PayTime)));
        }
    }

    public BindableCollection<PoliceDepartmentNameDto> PoliceDepartments
    {
        get => _policeDepartments;
        set
        {
            if (Equals(_policeDepartments, value)) return;

            _policeDepartments = value;

            OnPropertyChanged(new PropertyChangedEventArgs(nameof(PoliceDepartments)));
        }
    }

    public PoliceDepartmentNameDto PoliceDeptListBoxSelectedItem
    {
        get => _policeDeptListBoxSelectedItem;
        set
        {
            if (Equals(_policeDeptListBoxSelectedItem, value)) return;

            _policeDeptListBoxSelectedItem = value;

            OnPropertyChanged(new PropertyChangedEventArgs(nameof(PoliceDeptListBoxSelectedItem)));
        }
    }

    public PoliceDeptProvider PoliceDeptProvider
    {
        get => _policeDeptProvider;
        set
        {
            if (Equals(_policeDeptProvider, value)) return;

            _policeDeptProvider = value;

            OnPropertyChanged(new PropertyChangedEventArgs(nameof(PoliceDeptProvider)));
        }
    }

    /// <summary>
    /// False when Tow itself is null as well as when it has no police department.
    /// </summary>
    public bool PoliceTextVisible => Tow?.PoliceDepartment != null;

    /// <summary>
    /// False both for a null Tow and for a tow without a posted date and time.
    /// </summary>
    public bool PostedInfoVisible => Tow?.PostedDateTime != null;

    public string ReasonText
    {
        get => _reasonText;
        set
        {
            if (string.Equals(_reasonText, value, StringComparison.Ordinal)) return;

            _reasonText = value;

            OnPropertyChanged(new PropertyChangedEventArgs(nameof(ReasonText)));
        }
    }

    public DateTime ReleasedDate
    {
        get => _releasedDate;
        set
        {
            if (DateTime.Equals(_releasedDate, value)) return;

            _releasedDate = value;

            OnPropertyChanged(new PropertyChangedEventArgs(nameof(ReleasedDate)));
        }
    }

    /// <summary>
    /// Bound open state of the released date dialog, whose date and time parts are kept in
    /// ReleasedDate and ReleasedTime.
    /// </summary>
    public bool ReleasedDateTimeDialogIsOpen
    {
        get => _releasedDateTimeDialogIsOpen;
        set
        {
            if (_releasedDateTimeDialogIsOpen == value) return;

            _releasedDateTimeDialogIsOpen = value;

            OnPropertyChanged(new PropertyChangedEventArgs(nameof(ReleasedDateTimeDialogIsOpen)));
        }
    }

    public DateTime ReleasedTime
    {
        get => _releasedTime;
        set
        {
            if (DateTime.Equals(_releasedTime, value)) return;

            _releasedTime = value;

            OnPropertyChanged(new PropertyChangedEventArgs(nameof(ReleasedTime)));
        }
    }

    public BindableCollection<UserNameDto> ReportedByList
    {
        get => _reportedByList;
        set
        {
            if (Equals(_reportedByList, value)) return;

            _reportedByList = value;

            OnPropertyChanged(new PropertyChangedEventArgs(nameof(ReportedByList)));
        }
    }

    public UserNameDto ReportedByListBoxSelectedItem
    {
        get => _reportedByListBoxSelectedItem;
        set
        {
            if (Equals(_reportedByListBoxSelectedItem, value)) return;

            _reportedByListBoxSelectedItem = value;

            OnPropertyChanged(new PropertyChangedEventArgs(nameof(ReportedByListBoxSelectedItem)));
        }
    }

    public DateTime ReportedDate
    {
        get => _reportedDate;
        set
        {
            if (DateTime.Equals(_reportedDate, value)) return;

            _reportedDate = value;

            OnPropertyChanged(new PropertyChangedEventArgs(nameof(ReportedDate)));
        }
    }
	#endregion
	#region Methods
    /// <summary>
    /// Builds the screen for an existing tow. Steps: store services, subscribe for AppEvent
    /// messages, resolve the logger, run Initialize, record the id, load the tow, then set the
    /// title, so Tow Detail (42) for id 42.
    /// </summary>
    public TowDetailViewModel(int id, IWindowManager windowManager, IEventAggregator eventAggregator, IMapper mapper, IHttpClientFactory httpClientFactory)
    {
        // Set first so that everything called later in this constructor sees the screen as editing
        // an existing tow.
        _editing = true;
        _windowManager = windowManager;
        _eventAggregator = eventAggregator;
        // Handle for AppEvent is then invoked on a background thread, so any work there that
        // touches bound UI state must allow for that. Only this constructor subscribes, so a
        // new-tow screen receives no such messages.
        _eventAggregator.SubscribeOnBackgroundThread(this);
        _mapper = mapper;
        _httpClientFactory = httpClientFactory;
        // The logger is taken from the Caliburn.Micro IoC container rather than passed in like the
        // other services.
        _logger = IoC.Get<NLog.ILogger>();
        // Runs before the id is stored and before any tow is loaded.
        Initialize();
        _towId = id;
        // Called after Initialize so the loaded tow meets the state Initialize has prepared.
        GetTow(id);
        ScreenTitle = $"Tow Detail ({id})";
    }

    /// <summary>
    /// Builds the screen for a new tow. _editing stays false and _towId stays 0, so the Can guards
    /// disable their actions.
    /// </summary>
    public TowDetailViewModel(IWindowManager windowManager, IEventAggregator eventAggregator, IMapper mapper, IHttpClientFactory httpClientFactory)
    {
        _windowManager = windowManager;
        _eventAggregator = eventAggregator;
        _mapper = mapper;
        _httpClientFactory = httpClientFactory;
        _logger = IoC.Get<NLog.ILogger>();
        Initialize();
        // InitializeNewTow runs on a thread-pool thread and the constructor blocks on Result until
        // it finishes; awaited continuations then need no UI thread, which avoids a deadlock while
        // the UI thread waits. Any failure surfaces here as an AggregateException.
        Tow = Task.Run(async () => await InitializeNewTow()).Result;
        // Runs only after Tow has been assigned.
        SetLocation();
        // The leading space is part of the title string as written.
        ScreenTitle = " New Tow";
    }
    #endregion
}
