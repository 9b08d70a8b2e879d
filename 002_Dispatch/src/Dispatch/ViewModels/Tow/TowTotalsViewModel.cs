/*
 * Lets the user pick a location and a date-time range, loads per-driver tow counts for them, and
 * prints the counts as a report. The search criteria live in TotalsSearch, which starts at the
 * current user's location and the current month. The Start and End date and time properties are
 * only editing buffers for two dialogs: they are filled when a dialog opens and merged back into
 * TotalsSearch on save. View and SetLocation both reload through GetTotals, which fills Totals
 * with one row per driver and TowTotals with one summed row. Print reads Totals and TotalsSearch.
 */
using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Caliburn.Micro;
using Common.Extensions;
using Dispatch.Classes;
using Dispatch.Exceptions;
using Dispatch.Extensions;
using Dispatch.Models;
using Dispatch.Models.Tow;
using Dispatch.Reports.Tow;
using Dispatch.Services;
using Dispatch.Static;
using Notification.Wpf;

namespace Dispatch.ViewModels.Tow;

public class TowTotalsViewModel : Screen
{
    #region Constuctor

    private readonly IHttpClientFactory _httpClientFactory;
    private readonly TowRepository _towRepository;

    public TowTotalsViewModel(IHttpClientFactory httpClientFactory)
    {
        _httpClientFactory = httpClientFactory;
        _towRepository = new TowRepository(httpClientFactory);

        TotalsSearch.Location = AppState.CurrentUser.LocationId;
        TotalsSearch.StartDate = DateTime.Now.FirstDayOfMonth();
        TotalsSearch.EndDate = DateTime.Now.LastDayOfMonth();

        // GetLocations must run first, since the next line reads Locations. SelectedLocation stays
        // null if the user's location is not among the loaded ones.
        GetLocations();
        SelectedLocation = Locations.FirstOrDefault(l => l.LocationId == AppState.CurrentUser.LocationId);
    }

    #endregion

    #region Fields

    private DateTime _endDate;
    private bool _endDateTimeDialogIsOpen;
    private DateTime _endTime;
    private BindableCollection<LocationModel> _locations;
    private LocationModel _selectedLocation;
    private DateTime _startDate;
    private bool _startDateTimeDialogIsOpen;
    private DateTime _startTime;
    private BindableCollection<TowTotalModel> _totals;
    /// <summary>
    /// Created at declaration, so the constructor can set its fields before anything else runs.
    /// </summary>
    private TowTotalSearchModel _totalsSearch = new();
    /// <summary>
    /// Holds only the single summary row built by GetTotals, kept apart from the per-driver rows in
    /// Totals.
    /// </summary>
    private BindableCollection<TowTotalModel> _towTotals;

    #endregion

    #region Bindings

    public DateTime EndDate
    {
        get => _endDate;
        set
        {
            if (Equals(_endDate, value)) return;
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
            if (Equals(_endTime, value)) return;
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
            if (Equals(_startDate, value)) return;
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
            if (Equals(_startTime, value)) return;
            _startTime = value;
            NotifyOfPropertyChange(() => StartTime);
        }
    }

    public BindableCollection<TowTotalModel> Totals
    {
        get => _totals;
        set
        {
            if (Equals(_totals, value)) return;
            _totals = value;
            NotifyOfPropertyChange(() => Totals);
        }
    }

    public TowTotalSearchModel TotalsSearch
    {
        get => _totalsSearch;
        set
        {
            if (Equals(_totalsSearch, value)) return;
            _totalsSearch = value;
            NotifyOfPropertyChange(() => TotalsSearch);
        }
    }

    public BindableCollection<TowTotalModel> TowTotals
    {
        get => _towTotals;
        set
        {
            if (Equals(_towTotals, value)) return;
            _towTotals = value;
            NotifyOfPropertyChange(() => TowTotals);
        }
    }

    #endregion

    #region Actions

    public async Task CloseWindow()
    {
        await TryCloseAsync();
    }

    public void EndDateTimeDialogCancel()
    {
        EndDateTimeDialogIsOpen = false;
    }

    public void EndDateTimeDialogSave()
    {
        EndDateTimeDialogIsOpen = false;
        // Only saving writes back to the search. Cancelling just closes the dialog, so edits in
        // EndDate and EndTime are dropped and reloaded from TotalsSearch when the dialog opens
        // again.
        TotalsSearch.EndDate = TimeHelper.DateTimeFromDateAndTime(EndDate, EndTime);
    }

    public void OpenEndDateTimeDialog()
    {
        (var date, var time) = TimeHelper.DateAndTimeFromDate(TotalsSearch.EndDate);
        // Splits the current end value so the dialog starts from what the search already holds.
        EndDate = date;
        EndTime = time;

        EndDateTimeDialogIsOpen = true;
    }

    public void OpenStartDateTimeDialog()
    {
        (var date, var time) = TimeHelper.DateAndTimeFromDate(TotalsSearch.StartDate);
        StartDate = date;
        StartTime = time;

        StartDateTimeDialogIsOpen = true;
    }

    public void Print()
    {
        // Totals is null until the first successful load, so printing before View does nothing.
        if (Totals == null) return;

        var report = new MonthlyTotalsReport($"{GetLocationString()} Tow Totals",
            $"Period: {TotalsSearch.StartDate:MM/dd/yy} - {TotalsSearch.EndDate:MM/dd/yy}", Totals.ToList());

        // GetTempPath ends with a separator, so GetDirectoryName yields the temp folder itself.
        // Each print writes to the same file name there.
        var filePath = Path.Combine(Path.GetDirectoryName(Path.GetTempPath()), "MonthlyTotals.pdf");
        var (success, message) = report.Generate(filePath);

        // Printing runs only when Generate reports success. Otherwise its message is shown in this
        // view's notification area.
        if (success) PrintingExtensions.PrintXPSFile(filePath, "Monthly Totals by Driver");
        else NotificationHandler.ShowNotification("Unable to Print Report", message,
            NotificationType.Error, "TowTotalsNotificationArea", -1
        );
    }

    public async Task SetLocation()
    {
        await GetTotals();
    }

    public void StartDateTimeDialogCancel()
    {
        StartDateTimeDialogIsOpen = false;
    }

    public void StartDateTimeDialogSave()
    {
        StartDateTimeDialogIsOpen = false;
        TotalsSearch.StartDate = TimeHelper.DateTimeFromDateAndTime(StartDate, StartTime);
    }

    public async Task View()
    {
        await GetTotals();
    }

    #endregion

    #region Methods

    private void GetLocations()
    {
        Locations = new BindableCollection<LocationModel>(AppState.Locations);
    }

    private string GetLocationString()
    {
        // Ids 1 to 3 map to fixed names. Any other id gives an empty string, and the report title
        // then starts with a space.
        return TotalsSearch.Location switch
        {
            1 => "Rolling Meadows",
            2 => "Lynwood",
            3 => "Rockford",
            _ => string.Empty
        };
    }

    private async Task GetTotals()
    {
        // The chosen location replaces the one set in the constructor, so SelectedLocation must be
        // non-null here.
        TotalsSearch.Location = SelectedLocation.LocationId;

        try
        {
            var result = await _towRepository.GetByLocationDateRange(TotalsSearch);
            Totals = new BindableCollection<TowTotalModel>(result);

            TowTotals = new BindableCollection<TowTotalModel>();
            // Sums each category over all driver rows. For two rows with Light 3 and 1, Medium 2
            // and 0, and Heavy 1 and 1, this gives 4, 2 and 2.
            var total = new TowTotalModel
            {
                DriverName = "TOTALS",
                Light = Totals.Sum(t => t.Light),
                Medium = Totals.Sum(t => t.Medium),
                Heavy = Totals.Sum(t => t.Heavy)
            };
            // The grand total comes from the three sums, here 4 + 2 + 2 = 8, not from each row's
            // own Total.
            total.Total = total.Light + total.Medium + total.Heavy;

            TowTotals.Add(total);
        }
        catch (AppException ex)
        {
            // Only an AppException is caught here. Totals is assigned after the await, so a failed
            // request leaves the earlier rows in place.
            NotificationHandler.ShowNotification("Unable to Load Totals", ex.Message,
                NotificationType.Error, "TowTotalsNotificationArea", -1
            );
        }
    }

    #endregion
}
