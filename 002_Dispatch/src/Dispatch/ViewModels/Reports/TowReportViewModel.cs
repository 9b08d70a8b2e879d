/*
 * Lets the user filter tows by location, account, driver, date range and search type, fetch the
 * matching list from a repository, show details of one tow, and print the list as a PDF. All
 * criteria collect in one TowSearchModel that the date dialogs, ViewTows and both print methods
 * share. ViewTows copies the current selections into it before each query. After the first search,
 * _viewing stays true, so changing the filter or location re-runs the search until ClearSearch
 * resets it. The date dialogs edit separate date and time fields, which are merged back into
 * TowSearch only on save.
 */
using Caliburn.Micro;
using AutoMapper;
using Dispatch.Models;
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using Dispatch.Static;
using System.Threading.Tasks;
using System.Windows;
using Dispatch.Providers;
using Dispatch.Services;
using Common.DTOs.Account;
using Common.DTOs.Tow;
using Common.DTOs.User;
using Dispatch.ViewModels.Tow;
using System.Net.Http;
using Dispatch.Reports.Tow;
using System.IO;
using Dispatch.Classes;
using Dispatch.Extensions;
using Notification.Wpf;
using Dispatch.Models.Tow;

namespace Dispatch.ViewModels.Reports;

public class TowReportViewModel : Screen
{
    private readonly IEventAggregator _eventAggregator;
    private readonly IHttpClientFactory _httpClientFactory;
    private readonly IMapper _mapper;
    private readonly TowRepository _towRepository;
    private readonly IWindowManager _windowManager;
    /// <summary>
    /// Search type passed to the repository as SearchType; the value 3 also makes Print build the
    /// released-no-charge report instead of the standard one.
    /// </summary>
    private int _filter;
    /// <summary>
    /// Set by ViewTows and cleared by ClearSearch; SetFilter and SetLocation only re-query while it
    /// is true.
    /// </summary>
    private bool _viewing;
    private DateTime _endDate;
    private bool _endDateTimeDialogIsOpen;
    private DateTime _endTime;
    private BindableCollection<LocationModel> _locations;
    private AccountNameDto _selectedAccount;
    private UserNameDto _selectedDriver;
    private LocationModel _selectedLocation;
    private DateTime _startDate;
    private bool _startDateTimeDialogIsOpen;
    private DateTime _startTime;
    private BindableCollection<TowListDto> _tows;

    public TowReportViewModel(IWindowManager windowManager, IEventAggregator eventAggregator, IMapper mapper, IHttpClientFactory httpClientFactory)
    {
        _windowManager = windowManager;
        _eventAggregator = eventAggregator;
        _mapper = mapper;
        _httpClientFactory = httpClientFactory;
        // The repository is created here from the injected factory, so each screen instance gets
        // its own.
        _towRepository = new TowRepository(httpClientFactory);
        // The default location is the one matching the current user. FirstOrDefault gives null
        // when none matches, and ViewTows and SetLocation both read SelectedLocation.LocationId.
        Locations = new BindableCollection<LocationModel>(AppState.Locations);
        SelectedLocation = Locations.FirstOrDefault(l => l.LocationId == AppState.CurrentUser.LocationId);
        // This works in the constructor because field initializers, including _towSearch, run
        // before the constructor body. The search window starts 28 days back, adjusted by
        // RoundUp(60).
        TowSearch.StartDate = DateTime.Now.AddDays(-28).RoundUp(60);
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

    /// <summary>
    /// Caliburn.Micro uses this to enable Print. A null Tows makes the comparison false, so both
    /// null and empty lists disable printing.
    /// </summary>
    public bool CanPrint => Tows?.Count > 0;

    public DriverProvider DriverProvider
    {
        get => _driverProvider;
        set
        {
            if (Equals(_driverProvider, value)) return;
            _driverProvider = value;
            NotifyOfPropertyChange(() => DriverProvider);
        }
    }

    public DateTime EndDate
    {
        get => _endDate;
        set
        {
            if (_endDate == value) return;
            _endDate = value;
            NotifyOfPropertyChange(() => EndDate);
        }
    }

    public bool EndDateTimeDialogIsOpen
    {
        get => _endDateTimeDialogIsOpen;
        set
        {
            if (_endDateTimeDialogIsOpen == value) return;
            _endDateTimeDialogIsOpen = value;
            NotifyOfPropertyChange(() => EndDateTimeDialogIsOpen);
        }
    }

    public DateTime EndTime
    {
        get => _endTime;
        set
        {
            if (_endTime == value) return;
            _endTime = value;
            NotifyOfPropertyChange(() => EndTime);
        }
    }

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

    public BindableCollection<TowListDto> Tows
    {
        get => _tows;
        set
        {
            if (Equals(_tows, value)) return;
            _tows = value;
            // CanPrint is derived from Tows, so it is raised here. It is raised only when the
            // collection is replaced, not when items in it change.
            NotifyOfPropertyChange(() => CanPrint);
            NotifyOfPropertyChange(() => Tows);
        }
    }

    public AccountNameDto SelectedAccount
    {
        get => _selectedAccount;
        set
        {
            if (Equals(_selectedAccount, value)) return;
            _selectedAccount = value;
            NotifyOfPropertyChange(() => SelectedAccount);
        }
    }

    public UserNameDto SelectedDriver
    {
        get => _selectedDriver;
        set
        {
            if (Equals(_selectedDriver, value)) return;
            _selectedDriver = value;
            NotifyOfPropertyChange(() => SelectedDriver);
        }
    }

    public LocationModel SelectedLocation
    {
        get => _selectedLocation;
        set
        {
            if (Equals(_selectedLocation, value)) return;
            _selectedLocation = value;
            NotifyOfPropertyChange(() => SelectedLocation);
        }
    }

    public DateTime StartDate
    {
        get => _startDate;
        set
        {
            if (_startDate == value) return;
            _startDate = value;
            NotifyOfPropertyChange(() => StartDate);
        }
    }

    public bool StartDateTimeDialogIsOpen
    {
        get => _startDateTimeDialogIsOpen;
        set
        {
            if (_startDateTimeDialogIsOpen == value) return;
            _startDateTimeDialogIsOpen = value;
            NotifyOfPropertyChange(() => StartDateTimeDialogIsOpen);
        }
    }

    public DateTime StartTime
    {
        get => _startTime;
        set
        {
            if (_startTime == value) return;
            _startTime = value;
            NotifyOfPropertyChange(() => StartTime);
        }
    }

    public TowSearchModel TowSearch
    {
        get => _towSearch;
        set
        {
            if (Equals(_towSearch, value)) return;
            _towSearch = value;
            NotifyOfPropertyChange(() => TowSearch);
        }
    }

    public void ClearAccount() => SelectedAccount = null;

    public void ClearDriver() => SelectedDriver = null;

    public void ClearSearch()
    {
        ClearAccount();
        ClearDriver();
        // Setting Tows to null disables printing. The filter, location and dates are kept for the
        // next search.
        Tows = null;
        _viewing = false;
    }

    public async Task CloseWindow() => await TryCloseAsync();

    public void EndDateTimeDialogCancel() => EndDateTimeDialogIsOpen = false;

    public void EndDateTimeDialogSave()
    {
        EndDateTimeDialogIsOpen = false;
        // Date and time are merged into one DateTime only on save; cancel leaves TowSearch.EndDate
        // unchanged.
        TowSearch.EndDate = TimeHelper.DateTimeFromDateAndTime(EndDate, EndTime);
    }

    public void OpenEndDateTimeDialog()
    {
        (EndDate, EndTime) = TimeHelper.DateAndTimeFromDate(TowSearch.EndDate);
        EndDateTimeDialogIsOpen = true;
    }

    public void OpenStartDateTimeDialog()
    {
        (StartDate, StartTime) = TimeHelper.DateAndTimeFromDate(TowSearch.StartDate);
        StartDateTimeDialogIsOpen = true;
    }

    public void Print()
    {
        // Search type 3 selects the released-no-charge layout; every other value prints the
        // standard tow report.
        if (_filter == 3) PrintReleasedNoCharge();
        else PrintTowReport();
    }

    /// <summary>
    /// This is async void because it is bound as a UI action. The new filter is stored even when no
    /// search has run yet and is applied at the next ViewTows.
    /// </summary>
    public async void SetFilter(int searchType)
    {
        _filter = searchType;
        if (_viewing) await ViewTows();
    }

    public async Task SetLocation()
    {
        TowSearch.Location = SelectedLocation.LocationId;
        // Narrows the account and driver pickers to the chosen location. An account or driver
        // already selected is not cleared.
        AccountProvider.Locations = new List<int> { TowSearch.Location };
        DriverProvider.Locations = new List<int> { TowSearch.Location };
        if (_viewing) await ViewTows();
    }

    public async Task ShowDetail(TowListDto tow)
    {
        if (tow != null)
        {
            var viewModel = new TowDetailViewModel(tow.TowId, _windowManager, _eventAggregator, _mapper, _httpClientFactory);
            // The detail window is given this screen's window as its owner through SetOwnerToThis.
            await _windowManager.ShowWindowAsync(viewModel, null, SetOwnerToThis());
        }
    }

    public void StartDateTimeDialogCancel() => StartDateTimeDialogIsOpen = false;

    public void StartDateTimeDialogSave()
    {
        StartDateTimeDialogIsOpen = false;
        TowSearch.StartDate = TimeHelper.DateTimeFromDateAndTime(StartDate, StartTime);
    }

    public async Task ViewTows()
    {
        TowSearch.Location = SelectedLocation.LocationId;
        // A cleared account or driver becomes a null id in the search model.
        TowSearch.AccountId = SelectedAccount?.AccountId;
        TowSearch.DriverId = SelectedDriver?.UserId;
        TowSearch.SearchType = _filter;
        var towList = await _towRepository.Search(TowSearch);
        // A new collection is assigned each time so the Tows setter fires and CanPrint is
        // re-evaluated.
        Tows = new BindableCollection<TowListDto>(towList);
        _viewing = true;
    }

    /// <summary>
    /// These are initialized inline so the providers and TowSearch exist before the constructor
    /// body and any bindings read them.
    /// </summary>
    private AccountProvider _accountProvider = new AccountProvider();
    private DriverProvider _driverProvider = new DriverProvider();
    private TowSearchModel _towSearch = new TowSearchModel();

    private void PrintReleasedNoCharge()
    {
        if (Tows.Count == 0) return;

        // Dates use a 12-hour clock with AM/PM. A missing start prints as empty, and a missing end
        // prints as "Present" in the period line.
        string startDate = TowSearch.StartDate.HasValue ? TowSearch.StartDate.Value.ToString("MM/dd/yy hh:mm tt") : string.Empty;
        string endDate = TowSearch.EndDate.HasValue ? TowSearch.EndDate.Value.ToString("MM/dd/yy hh:mm tt") : "Present";
        var report = new ReleasedNoChargeReport("Released No Charge", "Period: " + startDate + " - " + endDate, Tows.ToList());
        // Both report types write to the same fixed temp file, so each print overwrites the
        // previous PDF.
        string filePath = Path.Combine(Path.GetTempPath(), "TowReport.pdf");
        var (success, error) = report.Generate(filePath);
        // On success the PDF is opened for viewing. On failure the generator's error text is shown
        // in the notification area named "TowReportNotificationArea".
        if (success)
            filePath.OpenPdf();
        else
            NotificationHandler.ShowNotification("Unable to Print Report", error, NotificationType.Error, "TowReportNotificationArea");
    }

    private void PrintTowReport()
    {
        if (Tows.Count == 0) return;
        var report = new TowReport(Tows.ToList(), "Tow Report");
        string filePath = Path.Combine(Path.GetTempPath(), "TowReport.pdf");
        var (success, error) = report.Generate(filePath);
        // Unlike the released-no-charge report, the standard report is sent straight to printing
        // rather than opened.
        if (success)
            filePath.PrintXPSFile("Tow Report");
        else
            NotificationHandler.ShowNotification("Unable to Print Report", error, NotificationType.Error, "TowReportNotificationArea");
    }

    private dynamic SetOwnerToThis()
    {
        // ShowWindowAsync reads window settings from this dynamic object. The "as" cast leaves
        // Owner null if the view is not a Window.
        dynamic settings = new ExpandoObject();
        settings.Owner = GetView() as Window;
        return settings;
    }
}
