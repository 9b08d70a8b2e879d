/*
 * Runs a shift report screen for tows: it picks a location, date and shift, loads matching tows
 * from a TowRepository, shows a vehicle count and pay total, prints the report and, for
 * end-of-shift reports, posts the printed tows. The report type is fixed at construction and
 * decides which query runs, how the date and shift are derived, whether the shift picker shows and
 * whether posting happens. Construction starts Initialize without awaiting it; later, a location
 * change, a date change or a tow archive event reloads the list through GetTows, which then
 * rebuilds the summary.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using AutoMapper;
using Caliburn.Micro;
using Common.Classes;
using Dispatch.Classes;
using Dispatch.Models;
using Dispatch.Models.Tow;
using Dispatch.Reports.Tow.Shift;
using Dispatch.Services;
using Dispatch.Static;
using Dispatch.ViewModels.Tow;
using Notification.Wpf;

namespace Dispatch.ViewModels.Reports;

/// <summary>
/// Screen for one report type, also subscribed to AppEvent messages so archived tows refresh the
/// list.
/// </summary>
public class ShiftReportViewModel : Screen, IHandle<AppEvent>
    {
        #region Fields

        private readonly IEventAggregator _eventAggregator;
        private readonly IHttpClientFactory _httpClientFactory;
        private readonly IMapper _mapper;
        /// <summary>
        /// Set once in the constructor; every branch in GetTows, SetDateAndShift, GetReportTitle
        /// and PrintReport keys off this value.
        /// </summary>
        private readonly ShiftReportType _reportType;
        private readonly TowRepository _towRepository;
        private readonly IWindowManager _windowManager;
        private bool _busyOverlayVisible;
        private BindableCollection<LocationModel> _locations;
        private string _reportTitle;
        private string _screenTitle;
        private DateTime? _selectedDate;
        /// <summary>
        /// Placeholder until Initialize replaces it with the location matching the user's token.
        /// </summary>
        private LocationModel _selectedLocation = new LocationModel();
        private int _selectedShift;
        /// <summary>
        /// Fixed shifts 1 to 3; SetDateAndShift relies on 3 being the last shift of a day when it
        /// rolls over.
        /// </summary>
        private BindableCollection<int> _shifts = new BindableCollection<int> { 1, 2, 3 };
        private string _summaryText;
        private BindableCollection<ShiftReportModel> _tows;

        #endregion

        #region Constructors

        public ShiftReportViewModel(ShiftReportType type, IWindowManager windowManager, IEventAggregator eventAggregator, IMapper mapper, IHttpClientFactory httpClientFactory)
        {
            _reportType = type;
            _windowManager = windowManager;
            _eventAggregator = eventAggregator;
            // Messages arrive on a background thread, so HandleAsync may run off the UI thread;
            // OnScreenClosing removes this subscription.
            _eventAggregator.SubscribeOnBackgroundThread(this);
            _mapper = mapper;
            _httpClientFactory = httpClientFactory;
            _towRepository = new TowRepository(httpClientFactory);

            // A constructor cannot await, so the task is discarded and the constructor returns
            // before locations, date, shift and tows are loaded.
            _ = Initialize();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Like the other setters below, it raises change notification only when the value actually
        /// differs.
        /// </summary>
        public bool BusyOverlayVisible
        {
            get => _busyOverlayVisible;
            set
            {
                if (_busyOverlayVisible == value)
                {
                    return;
                }

                _busyOverlayVisible = value;

                NotifyOfPropertyChange(nameof(BusyOverlayVisible));
            }
        }

        public BindableCollection<LocationModel> Locations
        {
            get => _locations;
            set
            {
                if (Equals(_locations, value))
                {
                    return;
                }

                _locations = value;

                NotifyOfPropertyChange(nameof(Locations));
            }
        }

        public string ReportTitle
        {
            get => _reportTitle;
            set
            {
                if (string.Equals(_reportTitle, value, StringComparison.Ordinal))
                {
                    return;
                }

                _reportTitle = value;

                NotifyOfPropertyChange(nameof(ReportTitle));
            }
        }

        public string ScreenTitle
        {
            get => _screenTitle;
            set
            {
                if (string.Equals(_screenTitle, value, StringComparison.Ordinal))
                {
                    return;
                }

                _screenTitle = value;

                NotifyOfPropertyChange(nameof(ScreenTitle));
            }
        }

        public DateTime? SelectedDate
        {
            get => _selectedDate;
            set
            {
                if ( _selectedDate == value)
                {
                    return;
                }

                _selectedDate = value;

                NotifyOfPropertyChange(nameof(SelectedDate));
            }
        }

        public LocationModel SelectedLocation
        {
            get => _selectedLocation;
            set
            {
                if (Equals(_selectedLocation, value))
                {
                    return;
                }

                _selectedLocation = value;

                NotifyOfPropertyChange(nameof(SelectedLocation));
            }
        }

        public int SelectedShift
        {
            get => _selectedShift;
            set
            {
                if (_selectedShift == value)
                {
                    return;
                }

                _selectedShift = value;

                NotifyOfPropertyChange(nameof(SelectedShift));
            }
        }

        public BindableCollection<int> Shifts
        {
            get => _shifts;
            set
            {
                if (Equals(_shifts, value))
                {
                    return;
                }

                _shifts = value;

                NotifyOfPropertyChange(nameof(Shifts));
            }
        }

        /// <summary>
        /// End-of-day reports cover every shift of the date, so the shift picker is hidden for
        /// them.
        /// </summary>
        public bool ShiftSelectorVisible => _reportType != ShiftReportType.EndOfDay;

        public string SummaryText
        {
            get => _summaryText;
            set
            {
                if (string.Equals(_summaryText, value, StringComparison.Ordinal))
                {
                    return;
                }

                _summaryText = value;

                NotifyOfPropertyChange(nameof(SummaryText));
            }
        }

        public BindableCollection<ShiftReportModel> Tows
        {
            get => _tows;
            set
            {
                if (Equals(_tows, value))
                {
                    return;
                }

                _tows = value;

                NotifyOfPropertyChange(nameof(Tows));
            }
        }

        #endregion Properties

        #region Event Handlers

        public async Task CloseWindow()
        {
            await TryCloseAsync();
        }

        /// <summary>
        /// Only archive actions on tows trigger a reload; every other message is ignored.
        /// </summary>
        public async Task HandleAsync(AppEvent message, CancellationToken cancellationToken)
        {
            if (message.Entity == Entity.Tow && message.Action == ActionType.Archive)
            {
                await GetTows();
            }
        }

        public void KeyPressed(KeyEventArgs e)
        {
            if (e.Key == Key.F1)
            {
                ShowHelp();
            }
        }

        /// <summary>
        /// Date and shift are recomputed for the new location first, because GetTows queries with
        /// SelectedDate and SelectedShift.
        /// </summary>
        public async Task LocationChanged()
        {
            await SetDateAndShift();

            await GetTows();
        }

        public void OnScreenClosing()
        {
            _eventAggregator.Unsubscribe(this);
        }

        /// <summary>
        /// The guard needs a date, and a non-zero shift unless the report is end of day, since
        /// &amp;&amp; binds tighter than ||; an end-of-day report with shift 0 and a date still
        /// prints.
        /// </summary>
        public async void PrintReport()
        {
            if (!SelectedDate.HasValue || _reportType != ShiftReportType.EndOfDay && SelectedShift == 0)
            {
                return;
            }

            // Tows with status 2 are left out of the printed report; PostTows still sends every
            // loaded tow id.
            var shiftReport = new ShiftReport(Tows.Where(t => t.Status != 2).ToList(), _reportType, SelectedDate.Value, SelectedShift);

            var (success, errorMessage) = shiftReport.GenerateReport();

            if (success)
            {
                // Reprint and end-of-day reports leave the window open after printing; only
                // end-of-shift posts and closes, and an empty list closes without posting.
                if (_reportType == ShiftReportType.EndOfShift)
                {
                    if (Tows.Count == 0)
                    {
                        await TryCloseAsync();
                    }
                    else
                    {
                        // If posting returns false or raises AppException, the window stays open
                        // with the warning shown in this screen's notification area.
                        if (await PostTows())
                        {
                            await TryCloseAsync();
                        }
                    }
                }
            }
            else
            {
                NotificationHandler.ShowNotification("Unable to Generate Report", errorMessage, NotificationType.Error, "ShiftReportNotificationArea");
            }
        }

        /// <summary>
        /// For end-of-day reports a date change needs fresh tows before the title; for the other
        /// types only the title is rebuilt. ViewTows calls this after its own GetTows, so
        /// end-of-day loads twice.
        /// </summary>
        public async void RefreshReportTitle()
        {
            if (_reportType == ShiftReportType.EndOfDay)
            {
                await GetTows();
            }

            ReportTitle = GetReportTitle();
        }

        public async Task ShowTowDetail(ShiftReportModel tow)
        {
            if (tow is not null)
            {
                // The settings object makes this window the owner of the detail window.
                await _windowManager.ShowWindowAsync(new TowDetailViewModel(tow.TowId, _windowManager, _eventAggregator, _mapper, _httpClientFactory), null, SetOwnerToThis());
            }
        }

        /// <summary>
        /// Exposed to the view so the tows can be reloaded on demand; the title is rebuilt
        /// afterwards.
        /// </summary>
        public async Task ViewTows()
        {
            await GetTows();

            RefreshReportTitle();
        }

        #endregion EventHandlers

        #region Methods

        private void GetLocations()
        {
            Locations = new BindableCollection<LocationModel>(AppState.Locations);
        }

        private string GetReportTitle()
        {
            // Returns an empty title until a date is set; the date is shown as weekday, month
            // name, two-digit day and four-digit year, and the shift is appended for shift and
            // reprint reports.
            return SelectedDate is null
                ? string.Empty
                : _reportType switch
                {
                    ShiftReportType.EndOfShift => $"Shift Report for {SelectedDate.Value:dddd, MMMM dd, yyyy}, Shift {SelectedShift}",
                    ShiftReportType.EndOfDay => $"End of Day Report for {SelectedDate.Value:dddd, MMMM dd, yyyy}",
                    ShiftReportType.Reprint => $"Shift Reprint for {SelectedDate.Value:dddd, MMMM dd, yyyy}, Shift {SelectedShift}",
                    _ => string.Empty,
                };
        }

        /// <summary>
        /// Does nothing without a date. Each load replaces Tows with a new collection, and the
        /// finally block clears the busy overlay on both success and failure.
        /// </summary>
        private async Task GetTows()
        {
            if (!SelectedDate.HasValue)
            {
                return;
            }

            BusyOverlayVisible = true;

            try
            {
                switch (_reportType)
                {
                    case ShiftReportType.EndOfShift:
                        {
                            // Unposted tows are fetched by location only; the selected date and
                            // shift do not filter this query.
                            var tows = await _towRepository.GetUnposted(SelectedLocation.LocationId);

                            Tows = new BindableCollection<ShiftReportModel>(tows);

                            break;
                        }
                    case ShiftReportType.Reprint:
                        {
                            // Reprints query posted tows by location, date and shift together.
                            var model = new ShiftDateModel
                            {
                                LocationId = SelectedLocation.LocationId,
                                Date = SelectedDate.Value,
                                Shift = SelectedShift,
                            };

                            var tows = await _towRepository.GetPostedByDateAndShift(model);

                            Tows = new BindableCollection<ShiftReportModel>(tows);

                            break;
                        }
                    case ShiftReportType.EndOfDay:
                        {
                            // Shift is left unset so the query covers the whole date.
                            var model = new ShiftDateModel
                            {
                                LocationId = SelectedLocation.LocationId,
                                Date = SelectedDate.Value,
                            };

                            var tows = await _towRepository.GetPostedByDate(model);

                            Tows = new BindableCollection<ShiftReportModel>(tows);

                            break;
                        }
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                // Returning here skips SetSummaryText, so the summary keeps the figures from the
                // last successful load.
                NotificationHandler.ShowNotification("Unable to Retrieve Tows", ex.Message, NotificationType.Error);

                return;
            }
            finally
            {
                BusyOverlayVisible = false;
            }

            SetSummaryText();
        }

        private async Task Initialize()
        {
            GetLocations();

            // Uses the logged-in user's location, or location id 1 when the token or user is
            // missing; FirstOrDefault yields null if no location matches.
            SelectedLocation = Locations.FirstOrDefault(l => l.LocationId == (AppState.Token?.User?.LocationId ?? 1));

            // End-of-day reports skip this, leaving date, tows and title empty until a date is
            // chosen.
            if (_reportType is ShiftReportType.EndOfShift or ShiftReportType.Reprint)
            {
                await SetDateAndShift();

                await GetTows();
            }

            ReportTitle = GetReportTitle();
        }

        private async Task<bool> PostTows()
        {
            var model = new PostTowsModel();
            
            // Posts every loaded tow under the selected date and shift; SelectedDate.Value is set
            // because PrintReport checks HasValue before calling this.
            model.TowIds.AddRange(Tows.Select(t => t.TowId).ToList());
            model.PostDate = SelectedDate.Value;
            model.PostShift = SelectedShift;

            try
            {
                return await _towRepository.PostTows(model);
            }
            catch (Exceptions.AppException ex)
            {
                NotificationHandler.ShowNotification("Unable to Post Tows", ex.Message, NotificationType.Warning, "ShiftReportNotificationArea");

                return false;
            }
        }

        private async Task SetDateAndShift()
        {
            try
            {
                // A null result leaves the current date and shift unchanged.
                var lastDateAndShift = await _towRepository.GetLastDateAndShift(SelectedLocation.LocationId);

                if (lastDateAndShift is null)
                {
                    return;
                }

                if (_reportType == ShiftReportType.EndOfShift)
                {
                    // The next shift to close follows the last posted one: last shift 3 gives the
                    // following day, shift 1; last shift 2 gives the same day, shift 3.
                    if (lastDateAndShift.Shift == 3)
                    {
                        SelectedDate = lastDateAndShift.Date.AddDays(1);
                        SelectedShift = 1;
                    }
                    else
                    {
                        SelectedDate = lastDateAndShift.Date;
                        SelectedShift = lastDateAndShift.Shift + 1;
                    }
                }
                else if (_reportType == ShiftReportType.EndOfDay)
                {
                    // End of day starts on the last posted date; the shift is not used.
                    SelectedDate = lastDateAndShift.Date;
                }
                else
                {
                    // Reprints default to the last posted date and shift themselves.
                    SelectedDate = lastDateAndShift.Date;
                    SelectedShift = lastDateAndShift.Shift;
                }
            }
            catch (Exceptions.AppException ex)
            {
                NotificationHandler.ShowNotification("Unable to Retrieve Date/Shift", ex.Message, NotificationType.Warning);
            }
        }

        /// <summary>
        /// Builds the dynamic settings the window manager reads; Owner is null when the view is
        /// missing or is not a Window.
        /// </summary>
        private dynamic SetOwnerToThis()
        {
            dynamic settings = new System.Dynamic.ExpandoObject();
            
            settings.Owner = GetView() as Window;

            return settings;
        }

        private void SetSummaryText()
        {
            // Tows with status 2 or 6 count toward neither figure. For example, pays of 50, 75 and
            // 20 where the 20 has status 6 give "Vehicles: 2; Total: $125.00" under a US English
            // culture, since :C follows the current culture.
            var tows = Tows.Where(t => t.Status != 2 && t.Status != 6).ToList();

            var total = tows.Sum(t => t.PayAmount);

            SummaryText = $"Vehicles: {tows.Count}; Total: {total:C}";
        }

        public void ShowHelp()
        {
            // F1 from KeyPressed opens the "MainScreen" help topic.
            AppState.ShowHelp("MainScreen");
        }

        #endregion Methods
    }
