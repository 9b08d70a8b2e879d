/*
 * Exports tows for the selected locations and date range as ICC invoice PDFs, one file per
 * location per calendar month. CreatePfds validates the selections, loads tows through
 * TowRepository, then runs ProcessTows on a worker thread. ProcessTows creates a year_month folder
 * under OutputPath, writes each location's file into it, and reports progress text back to the
 * bound UI. The date pickers edit separate date and time fields that the dialog Save methods
 * recombine into StartDate and EndDate. IsSelected on the Locations items decides which locations
 * are searched and exported.
 */
using Caliburn.Micro;

using Common.Extensions;

using Dispatch.Classes;
using Dispatch.Exceptions;
using Dispatch.Extensions;
using Dispatch.Models;
using Dispatch.Models.Tow;
using Dispatch.Reports.Tow;
using Dispatch.Services;

using Notification.Wpf;

using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Dispatch.ViewModels.Reports;

public class BatchTowPdfViewModel : Caliburn.Micro.Screen
{
    #region Fields

    private readonly LocationRepository _locationRepository;
    private readonly TowRepository _towRepository;

    /// <summary>
    /// Shared between GetTows and CreatePfds: GetTows stores the unfiltered server result here, and
    /// CreatePfds then overwrites it with the filtered list it returns.
    /// </summary>
    private System.Collections.Generic.List<Dispatch.Models.TowDetailModel> _tows;

    /// <summary>
    /// Set false for the duration of CreatePfds and back to true once processing finishes.
    /// </summary>
    private bool _createButtonEnabled = true;

    private DateTime _endDate;

    private bool _endDateTimeDialogIsOpen;
    private DateTime _endTime;

    private BindableCollection<LocationNameModel> _locations;
    private string _outputPath;
    private string _progressText;
    private bool _progressTextVisible;

    private DateTime _startDate;

    private bool _startDateTimeDialogIsOpen;
    private DateTime _startTime;

    #endregion Fields

    #region Constructors

    public BatchTowPdfViewModel(IHttpClientFactory httpClientFactory)
    {
        _towRepository = new TowRepository(httpClientFactory);
        _locationRepository = new LocationRepository(httpClientFactory);
        // GetLocations is started without awaiting, so Locations stays null until the location
        // request completes.
        GetLocations();
        SetDates();
    }

    #endregion Constructors

    #region Properties

    public bool CreateButtonEnabled
    {
        get => _createButtonEnabled;
        set
        {
            if (_createButtonEnabled == value)
            {
                return;
            }

            _createButtonEnabled = value;
            NotifyOfPropertyChange(() => CreateButtonEnabled);
        }
    }

    public DateTime EndDate
    {
        get => _endDate;
        set
        {
            if (DateTime.Equals(_endDate, value))
            {
                return;
            }

            _endDate = value;
            NotifyOfPropertyChange(() => EndDate);
        }
    }

    public bool EndDateTimeDialogIsOpen
    {
        get => _endDateTimeDialogIsOpen;
        set
        {
            if (_endDateTimeDialogIsOpen == value)
            {
                return;
            }

            _endDateTimeDialogIsOpen = value;
            NotifyOfPropertyChange(() => EndDateTimeDialogIsOpen);
        }
    }

    public DateTime EndTime
    {
        get => _endTime;
        set
        {
            if (DateTime.Equals(_endTime, value))
            {
                return;
            }

            _endTime = value;
            NotifyOfPropertyChange(() => EndTime);
        }
    }

    public BindableCollection<LocationNameModel> Locations
    {
        get => _locations;
        set
        {
            if (Equals(_locations, value))
            {
                return;
            }

            _locations = value;
            NotifyOfPropertyChange(() => Locations);
        }
    }

    public string OutputPath
    {
        get => _outputPath;
        set
        {
            if (string.Equals(_outputPath, value, StringComparison.Ordinal))
            {
                return;
            }

            _outputPath = value;
            NotifyOfPropertyChange(() => OutputPath);
        }
    }

    public string ProgressText
    {
        get => _progressText;
        set
        {
            if (string.Equals(_progressText, value, StringComparison.Ordinal))
            {
                return;
            }

            _progressText = value;
            NotifyOfPropertyChange(() => ProgressText);
        }
    }

    public bool ProgressTextVisible
    {
        get => _progressTextVisible;
        set
        {
            if (_progressTextVisible == value)
            {
                return;
            }

            _progressTextVisible = value;
            NotifyOfPropertyChange(() => ProgressTextVisible);
        }
    }

    public DateTime StartDate
    {
        get => _startDate;
        set
        {
            if (DateTime.Equals(_startDate, value))
            {
                return;
            }

            _startDate = value;
            NotifyOfPropertyChange(() => StartDate);
        }
    }

    public bool StartDateTimeDialogIsOpen
    {
        get => _startDateTimeDialogIsOpen;
        set
        {
            if (_startDateTimeDialogIsOpen == value)
            {
                return;
            }

            _startDateTimeDialogIsOpen = value;
            NotifyOfPropertyChange(() => StartDateTimeDialogIsOpen);
        }
    }

    public DateTime StartTime
    {
        get => _startTime;
        set
        {
            if (DateTime.Equals(_startTime, value))
            {
                return;
            }

            _startTime = value;
            NotifyOfPropertyChange(() => StartTime);
        }
    }

    #endregion Properties

    #region Methods

    public async Task CloseWindow()
    {
        await TryCloseAsync();
    }

    public async Task CreatePfds()
    {
        // Incomplete selections make this return silently, with no message to the user.
        if (!SelectionsComplete())
        {
            return;
        }

        CreateButtonEnabled = false;

        ProgressText = "Getting tows, please wait...";
        _tows = await GetTows();
        _ = _tows.Count;

        ProgressTextVisible = true;
        // Created here on the UI thread, so each Report from the worker is posted back to this
        // context before ProgressText is set.
        Progress<string> progress = new(progressString =>
        {
            ProgressText = progressString;
        });

        // ProcessTows does synchronous folder and PDF work, so it runs on the thread pool to keep
        // the window responsive while progress updates arrive.
        await Task.Run(() =>
        {
            ProcessTows(_tows, progress);
        });
        ProgressText = "Processing finished...";

        CreateButtonEnabled = true;
    }

    public void EndDateTimeDialogCancel() => EndDateTimeDialogIsOpen = false;

    /// <summary>
    /// Recombines the date part and time part edited in the dialog into EndDate. Cancel only closes
    /// the dialog, keeping whatever OpenEndDateTimeDialog assigned.
    /// </summary>
    public void EndDateTimeDialogSave()
    {
        EndDateTimeDialogIsOpen = false;
        EndDate = TimeHelper.DateTimeFromDateAndTime(EndDate, EndTime);
    }

    public async Task<List<TowDetailModel>> GetTows()
    {
        TowBatchPdfSearchModel towSearch = new()
        {
            Locations = GetSelectedLocations(),
            StartDate = StartDate,
            EndDate = EndDate
        };

        try
        {
            _tows = await _towRepository.GetByDateRange(towSearch);
        }
        catch (AppException e)
        {
            // A load failure is shown in the named notification area and yields an empty list,
            // which ProcessTows treats as nothing to do.
            NotificationHandler.ShowNotification("Unable to Load Tows", e.Message, NotificationType.Error,
                "BatchTowPdfNotificationArea");
            return new List<TowDetailModel>();
        }
        // Only tows whose IccInvoiceNumber parses as an int are kept, so tows with an empty or
        // non-numeric invoice number are left out of every PDF.
        return _tows
            .Where(t => int.TryParse(t.IccInvoiceNumber, out _))
            .ToList();
    }

    /// <summary>
    /// Splits EndDate into the separate date and time fields the dialog edits before opening it.
    /// </summary>
    public void OpenEndDateTimeDialog()
    {
        (EndDate, EndTime) = TimeHelper.DateAndTimeFromDate(EndDate);
        EndDateTimeDialogIsOpen = true;
    }

    /// <summary>
    /// Splits StartDate into the separate date and time fields the dialog edits before opening it.
    /// </summary>
    public void OpenStartDateTimeDialog()
    {
        (StartDate, StartTime) = TimeHelper.DateAndTimeFromDate(StartDate);
        StartDateTimeDialogIsOpen = true;
    }

    public void OpenTemplatePathDialog()
    {
        // Only an OK result changes OutputPath; cancelling keeps the previously chosen folder.
        FolderBrowserDialog folderDialog = new();
        if (folderDialog.ShowDialog() == DialogResult.OK)
        {
            OutputPath = folderDialog.SelectedPath;
        }
    }

    /// <summary>
    /// Walks calendar months forward and, for each month, writes one PDF per selected location,
    /// even when that location has no tows that month. Every tow needs a TowedDateTime value,
    /// because .Value is read without a check.
    /// </summary>
    public void ProcessTows(List<TowDetailModel> tows, IProgress<string> progress)
    {
        if (tows == null || tows.Count == 0)
        {
            return;
        }
        List<int> locations = GetSelectedLocations();

        // The walk begins at the month of the list's first element and only moves forward, so
        // which months are produced depends on the order of the list.
        DateOnly currentDate = DateOnly.FromDateTime(tows.First().TowedDateTime.Value.Date);

        do
        {
            string monthString = CultureInfo.CurrentCulture.DateTimeFormat.GetMonthName(currentDate.Month);
            // The month is padded to two digits and followed by the current culture's month name;
            // for example, month 3 gives "03" and a year-first folder name.
            string datePath = $"{currentDate.Year}_{currentDate.Month.ToString("00")}_{monthString}";
            string finalDirectory = Path.Combine(OutputPath, datePath);
            _ = Directory.CreateDirectory(finalDirectory);

            foreach (int location in locations)
            {
                // The lookup cannot miss, because locations was built from the same Locations
                // items.
                string locationName = Locations.First(l => l.LocationId == location).Name;

                List<TowDetailModel> individualTows =
                    tows.Where(t => t.LocationId == location &&
                           DateOnly.FromDateTime(t.TowedDateTime.Value).Month == currentDate.Month &&
                           DateOnly.FromDateTime(t.TowedDateTime.Value).Year == currentDate.Year)
                    .ToList();

                progress?.Report($"Processing {individualTows.Count} tows for {monthString} {currentDate.Year} in {locationName}...");

                // Each file name combines the year, the month name and the location name, placed
                // inside that month's folder.
                string outputLocation = Path.Combine(finalDirectory, $"{currentDate.Year}_{monthString}_{locationName}.pdf");
                IccInvoice iccInvoice = new(individualTows);
                (bool ok, string message) = iccInvoice.GenerateReport(outputLocation);
                // One failed invoice stops the whole run and skips the remaining locations and
                // months.
                if (!ok)
                {
                    NotificationHandler.ShowNotification("Error Creating Invoice", message, NotificationType.Error);
                    return;
                }
            }

            // Advancing past month 12 rolls over to month 1 of the next year; for example, year Y
            // month 12 becomes year Y+1 month 1.
            int newMonth = currentDate.Month + 1;
            int newYear = currentDate.Year;
            if (newMonth > 12)
            {
                newYear++;
                newMonth = 1;
            }
            // The loop repeats while any tow falls in the new month or later in the same year, or
            // in any later year. A run of empty months between tows still gets its folder and a
            // pass over every location.
            currentDate = DateOnly.FromDateTime(new DateTime(newYear, newMonth, 1));
        } while (tows.Any(t =>
                (DateOnly.FromDateTime(t.TowedDateTime.Value).Month >= currentDate.Month &&
                 DateOnly.FromDateTime(t.TowedDateTime.Value).Year == currentDate.Year) ||
                 DateOnly.FromDateTime(t.TowedDateTime.Value).Year > currentDate.Year));
    }

    public void StartDateTimeDialogCancel() => StartDateTimeDialogIsOpen = false;

    public void StartDateTimeDialogSave()
    {
        StartDateTimeDialogIsOpen = false;
        StartDate = TimeHelper.DateTimeFromDateAndTime(StartDate, StartTime);
    }

    /// <summary>
    /// Looks the item up by id in Locations and flips IsSelected on that instance. A null argument
    /// is ignored, and Single throws unless exactly one item has that id.
    /// </summary>
    public void ToggleLocationSelect(LocationNameModel location)
    {
        if (location != null)
        {
            LocationNameModel locationToToggle =
                Locations.Single(l => l.LocationId == location.LocationId);
            locationToToggle.IsSelected = !locationToToggle.IsSelected;
        }
    }

    private async Task GetLocations()
    {
        try
        {
            List<LocationNameModel> result = await _locationRepository.GetNames();
            Locations = new BindableCollection<LocationNameModel>(result);
        }
        catch (AppException e)
        {
            NotificationHandler.ShowNotification("Unable to Load Locations", e.Message, NotificationType.Error);
        }
    }

    private List<int> GetSelectedLocations()
    {
        return Locations
            .Where(l => l.IsSelected)
            .Select(l => l.LocationId)
            .ToList();
    }

    /// <summary>
    /// Requires at least one location, an end strictly after the start and a non-blank output
    /// folder; equal start and end values fail.
    /// </summary>
    private bool SelectionsComplete()
    {
        if (GetSelectedLocations().Count == 0)
        {
            return false;
        }

        if (EndDate <= StartDate)
        {
            return false;
        }

        if (string.IsNullOrWhiteSpace(OutputPath))
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// The initial range is built from today by FirstDayOfMonth and TimeHelper.LastDayOfMonth.
    /// </summary>
    private void SetDates()
    {
        StartDate = DateTime.Today.FirstDayOfMonth();
        EndDate = TimeHelper.LastDayOfMonth(DateTime.Today);
    }

    #endregion Methods
}
