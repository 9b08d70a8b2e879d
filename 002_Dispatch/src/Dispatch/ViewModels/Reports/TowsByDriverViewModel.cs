/*
 * Loads one driver's tows, spots and splits for a seven-day week and splits the tows into boots
 * and light, medium and heavy groups for display and printing. Choosing a driver or stepping the
 * week by seven days runs GetTows. GetTows fetches the three lists from TowRepository and uses the
 * _loadVersion counter to drop results from a load that a newer one has overtaken. Print copies
 * the six groups into a TowsByDriverReportModel, writes an XPS file to the temp folder and prints
 * it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using AutoMapper;
using Caliburn.Micro;
using Common.DTOs.User;
using Dispatch.Classes;
using Dispatch.Exceptions;
using Dispatch.Extensions;
using Dispatch.Models;
using Dispatch.Providers;
using Dispatch.Reports.Tow;
using Dispatch.Services;
using Notification.Wpf;

namespace Dispatch.ViewModels.Reports;

/// <summary>
/// A driver's tows in one week, by kind (light, medium, heavy, boots, spots, splits); printed as TowsByDriverReport.
/// </summary>
public class TowsByDriverViewModel : Screen
{
    #region Fields

    private readonly TowRepository _towRepository;
    private BindableCollection<TowByDriverModel> _boots;
    private DriverProvider _driverProvider = new DriverProvider();
    private BindableCollection<TowByDriverModel> _heavyTows;
    private BindableCollection<TowByDriverModel> _lightTows;
    private BindableCollection<TowByDriverModel> _mediumTows;
    private UserNameDto _selectedDriver;
    private BindableCollection<TowByDriverModel> _splitTows;
    private BindableCollection<TowByDriverModel> _spotTows;
    private DateTime _startDate;
    /// <summary>
    /// Raised by one at the start of every GetTows call; a load applies its results only if no
    /// later call has raised it since.
    /// </summary>
    private int _loadVersion;

    #endregion

    #region Constructors

    public TowsByDriverViewModel(IWindowManager windowManager, IEventAggregator eventAggregator, IMapper mapper, IHttpClientFactory httpClientFactory)
    {
        _towRepository = new TowRepository(httpClientFactory);

        // DayOfWeek counts from Sunday = 0, so the week starts on the latest Sunday at midnight;
        // on a Wednesday this subtracts 3 days. No load happens yet, because no driver is
        // selected.
        StartDate = DateTime.Today.AddDays(-(int)DateTime.Today.DayOfWeek);
    }

    #endregion

    #region Properties

    public BindableCollection<TowByDriverModel> Boots
    {
        get => _boots;
        set
        {
            if (Equals(_boots, value)) return;
            _boots = value;
            NotifyOfPropertyChange(() => Boots);
        }
    }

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

    /// <summary>
    /// The last moment of the week that starts on StartDate.
    /// </summary>
    public DateTime EndDate => StartDate.AddDays(7).AddSeconds(-1);

    /// <summary>
    /// Depends on both the driver and StartDate, so both setters raise it. With no driver the name
    /// part is empty, leaving just ": " before the dates.
    /// </summary>
    public string Header => $"{SelectedDriver?.FullName}: {StartDate:MM/dd/yy} - {EndDate:MM/dd/yy}";

    public BindableCollection<TowByDriverModel> HeavyTows
    {
        get => _heavyTows;
        set
        {
            if (Equals(_heavyTows, value)) return;
            _heavyTows = value;
            NotifyOfPropertyChange(() => HeavyTows);
        }
    }

    public BindableCollection<TowByDriverModel> LightTows
    {
        get => _lightTows;
        set
        {
            if (Equals(_lightTows, value)) return;
            _lightTows = value;
            NotifyOfPropertyChange(() => LightTows);
        }
    }

    public BindableCollection<TowByDriverModel> MediumTows
    {
        get => _mediumTows;
        set
        {
            if (Equals(_mediumTows, value)) return;
            _mediumTows = value;
            NotifyOfPropertyChange(() => MediumTows);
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
            NotifyOfPropertyChange(() => Header);
            // Fire-and-forget reload; a null driver goes through GetTows too, which clears all six
            // lists.
            _ = GetTows();
        }
    }

    public BindableCollection<TowByDriverModel> SplitTows
    {
        get => _splitTows;
        set
        {
            if (Equals(_splitTows, value)) return;
            _splitTows = value;
            NotifyOfPropertyChange(() => SplitTows);
        }
    }

    public BindableCollection<TowByDriverModel> SpotTows
    {
        get => _spotTows;
        set
        {
            if (Equals(_spotTows, value)) return;
            _spotTows = value;
            NotifyOfPropertyChange(() => SpotTows);
        }
    }

    public DateTime StartDate
    {
        get => _startDate;
        set
        {
            // Setting StartDate alone does not reload; the week buttons call GetTows right after
            // it.
            if (_startDate == value) return;
            _startDate = value;
            NotifyOfPropertyChange(() => StartDate);
            NotifyOfPropertyChange(() => Header);
        }
    }

    #endregion

    #region Actions

    public void ClearDriver()
    {
        // Goes through the setter, so the lists are cleared and Header is refreshed.
        SelectedDriver = null;
    }

    public async Task CloseWindow()
    {
        await TryCloseAsync();
    }

    public async Task DecrementStartDate()
    {
        // Moving a whole week keeps the start on the same weekday.
        StartDate = StartDate.AddDays(-7);
        await GetTows();
    }

    public async Task IncrementStartDate()
    {
        StartDate = StartDate.AddDays(7);
        await GetTows();
    }

    public void Print()
    {
        // The six lists are always set or cleared together, so a null LightTows means there is no
        // loaded data to print.
        if (SelectedDriver == null || LightTows == null)
        {
            return;
        }

        var tows = new TowsByDriverReportModel
        {
            Light = LightTows.ToList(),
            Medium = MediumTows.ToList(),
            Heavy = HeavyTows.ToList(),
            Boots = Boots.ToList(),
            Spot = SpotTows.ToList(),
            Split = SplitTows.ToList()
        };

        var report = new TowsByDriverReport("Tows By Driver", Header, tows);
        var filePath = Path.Combine(Path.GetTempPath(), "TowsByDriver.xps");
        // Generate reports success and an error message rather than throwing.
        var (success, message) = report.Generate(filePath);

        // A failure shows in the report window's own notification area.
        if (success) filePath.PrintXPSFile("Tows By Driver");
        else NotificationHandler.ShowNotification("Unable to Print Report", message, NotificationType.Error, "TowsByDriverNotificationArea");
    }

    #endregion

    #region Methods

    private async Task GetTows()
    {
        // Captured before any await, so this call can tell later whether it is still the newest
        // load.
        var version = ++_loadVersion;

        if (SelectedDriver == null)
        {
            // Chained assignment sets all six to null, and each setter raises its own change
            // notification.
            LightTows = MediumTows = HeavyTows = Boots = SpotTows = SplitTows = null;
            return;
        }

        var driverDateRange = new DriverDateRangeModel { DriverId = SelectedDriver.UserId, StartDate = StartDate, EndDate = EndDate };

        try
        {
            // The three requests run one after another, and a null response counts as an empty
            // list.
            var tows = await _towRepository.GetTowsByDriverDateRange(driverDateRange) ?? new List<TowByDriverModel>();
            var spots = await _towRepository.GetSpotsByDriverDateRange(driverDateRange) ?? new List<TowByDriverModel>();
            var splits = await _towRepository.GetSplitsByDriverDateRange(driverDateRange) ?? new List<TowByDriverModel>();

            // If the driver or week changed while awaiting, a later call has raised _loadVersion,
            // and this older result is dropped so that it cannot overwrite newer data.
            if (version != _loadVersion) return;

            // A booted tow goes only to Boots, whatever its weight. Weight 2 goes to medium and 3
            // to heavy; any other value goes to light.
            Boots = new BindableCollection<TowByDriverModel>(tows.Where(t => t.Booted));
            LightTows = new BindableCollection<TowByDriverModel>(tows.Where(t => !t.Booted && t.VehicleWeightId is not (2 or 3)));
            MediumTows = new BindableCollection<TowByDriverModel>(tows.Where(t => !t.Booted && t.VehicleWeightId == 2));
            HeavyTows = new BindableCollection<TowByDriverModel>(tows.Where(t => !t.Booted && t.VehicleWeightId == 3));
            SpotTows = new BindableCollection<TowByDriverModel>(spots);
            SplitTows = new BindableCollection<TowByDriverModel>(splits);
        }
        catch (AppException ex)
        {
            NotificationHandler.ShowNotification("Unable to Load Tows", ex.Message, NotificationType.Error, "TowsByDriverNotificationArea");
        }
    }

    #endregion
}
