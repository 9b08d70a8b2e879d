/*
 * Runs a report screen that fetches tow totals grouped by account for one location and date range,
 * then prints them. The constructor seeds the shared TotalsSearch with the current user's location
 * and the current month's bounds, and loads the location list from AppState. Each date dialog
 * copies the search's date into separate date and time fields when it opens, and combines them
 * back into the search when saved. View and SetLocation run the same fetch, which first copies any
 * chosen location into the search. Print renders whatever totals were last fetched.
 */
using Caliburn.Micro;
using Common.DTOs.Tow;
using Dispatch.Classes;
using Dispatch.Exceptions;
using Dispatch.Extensions;
using Dispatch.Models;
using Dispatch.Models.Tow;
using Dispatch.Reports.Tow;
using Dispatch.Services;
using Dispatch.Static;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Common.Extensions;

namespace Dispatch.ViewModels.Reports
{
    public class TowsByAccountViewModel : Screen
    {
        /// <summary>
        /// Built from the injected factory here rather than injected itself, and used only by
        /// GetTotals.
        /// </summary>
        private readonly TowRepository _towRepository;

        public TowsByAccountViewModel(IHttpClientFactory httpClientFactory)
        {
            _towRepository = new TowRepository(httpClientFactory);

            // Search defaults: the user's own location and a range from the first day of the
            // current month to its last day.
            TotalsSearch.LocationId = AppState.CurrentUser.LocationId;
            TotalsSearch.StartDate = DateTime.Now.FirstDayOfMonth();
            TotalsSearch.EndDate = TimeHelper.LastDayOfMonth(DateTime.Now);

            // SelectedLocation stays null until the user picks one, so the first fetch uses the
            // user's location set above.
            GetLocations();
        }

        /// <summary>
        /// EndDate and EndTime are editing buffers for the end dialog. They reach the search only
        /// through EndDateTimeDialogSave.
        /// </summary>
        private DateTime _endDate;
        public DateTime EndDate
        {
            get => _endDate;
            set
            {
                if (DateTime.Equals(_endDate, value))
                    return;

                _endDate = value;
                NotifyOfPropertyChange(() => EndDate);
            }
        }

        private bool _endDatePanelIsOpen;
        public bool EndDateTimeDialogIsOpen
        {
            get => _endDatePanelIsOpen;
            set
            {
                if (_endDatePanelIsOpen == value)
                    return;

                _endDatePanelIsOpen = value;
                NotifyOfPropertyChange(() => EndDateTimeDialogIsOpen);
            }
        }

        private DateTime _endTime;
        public DateTime EndTime
        {
            get => _endTime;
            set
            {
                if (DateTime.Equals(_endTime, value))
                    return;

                _endTime = value;
                NotifyOfPropertyChange(() => EndTime);
            }
        }

        private BindableCollection<LocationModel> _locations;
        public BindableCollection<LocationModel> Locations
        {
            get => _locations;
            set
            {
                if (Equals(_locations, value))
                    return;

                _locations = value;
                NotifyOfPropertyChange(() => Locations);
            }
        }

        private LocationModel _selectedLocation;
        public LocationModel SelectedLocation
        {
            get => _selectedLocation;
            set
            {
                if (Equals(_selectedLocation, value))
                    return;

                _selectedLocation = value;
                NotifyOfPropertyChange(() => SelectedLocation);
            }
        }

        private DateTime _startDate;
        public DateTime StartDate
        {
            get => _startDate;
            set
            {
                if (DateTime.Equals(_startDate, value))
                    return;

                _startDate = value;
                NotifyOfPropertyChange(() => StartDate);
            }
        }

        private bool _startDatePanelIsOpen;
        public bool StartDateTimeDialogIsOpen
        {
            get => _startDatePanelIsOpen;
            set
            {
                if (_startDatePanelIsOpen == value)
                    return;

                _startDatePanelIsOpen = value;
                NotifyOfPropertyChange(() => StartDateTimeDialogIsOpen);
            }
        }

        private DateTime _startTime;
        public DateTime StartTime
        {
            get => _startTime;
            set
            {
                if (DateTime.Equals(_startTime, value))
                    return;

                _startTime = value;
                NotifyOfPropertyChange(() => StartTime);
            }
        }

        /// <summary>
        /// Replaced as a whole on each successful fetch and null until the first one. A failed
        /// fetch keeps the previous list.
        /// </summary>
        private List<TowTotalByAccountDto> _totals;
        public List<TowTotalByAccountDto> Totals
        {
            get => _totals;
            set
            {
                if (Equals(_totals, value))
                    return;

                _totals = value;
                NotifyOfPropertyChange(() => Totals);
            }
        }

        /// <summary>
        /// The constructor, the dialog saves and GetTotals change this object's members in place.
        /// Those changes bypass this setter, so this class raises no notification for them.
        /// </summary>
        private TowsByAccountSearchDto _totalsSearch = new();
        public TowsByAccountSearchDto TotalsSearch
        {
            get => _totalsSearch;
            set
            {
                if (Equals(_totalsSearch, value))
                    return;

                _totalsSearch = value;
                NotifyOfPropertyChange(() => TotalsSearch);
            }
        }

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
            // Saving merges the edited date and time into a single value for the search. Cancel
            // only closes the dialog, leaving the search unchanged.
            EndDateTimeDialogIsOpen = false;

            TotalsSearch.EndDate = TimeHelper.DateTimeFromDateAndTime(EndDate, EndTime);
        }

        public void OpenEndDateTimeDialog()
        {
            (EndDate, EndTime) = TimeHelper.DateAndTimeFromDate(TotalsSearch.EndDate);
            EndDateTimeDialogIsOpen = true;
        }

        public void OpenStartDateTimeDialog()
        {
            (StartDate, StartTime) = TimeHelper.DateAndTimeFromDate(TotalsSearch.StartDate);
            StartDateTimeDialogIsOpen = true;
        }

        public void Print()
        {
            // The title uses the location name found in AppState.Locations for the search's
            // LocationId. If no location matches, the title is just " Tows By Account". Account
            // rows reuse the driver-shaped TowTotalModel, with AccountName placed in DriverName
            // under an "Account" column. A null Totals prints an empty table.
            var report = new MonthlyTotalsReport($"{AppState.Locations.Find(l => l.LocationId == TotalsSearch.LocationId)?.Name} Tows By Account",
                $"Period: {TotalsSearch.StartDate:MM/dd/yy} - {TotalsSearch.EndDate:MM/dd/yy}",
                (Totals ?? new List<TowTotalByAccountDto>()).Select(t => new TowTotalModel { DriverName = t.AccountName, Light = t.Light, Medium = t.Medium, Heavy = t.Heavy, Total = t.Total }).ToList(),
                "Account");

            // A fixed name in the temp folder, so each print overwrites the previous file.
            var filePath = Path.Combine(Path.GetTempPath(), "TowsByAccount.xps");
            var (success, message) = report.Generate(filePath);

            // On failure, the user sees the message returned by the report generator instead of a
            // printout.
            if (success) filePath.PrintXPSFile("Tows By Account");
            else NotificationHandler.ShowNotification("Unable to Print Report", message);
        }

        public async Task SetLocation()
        {
            // Picking a location refetches at once, using the dates already in the search.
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

        private void GetLocations()
        {
            Locations = new BindableCollection<LocationModel>(AppState.Locations);
        }

        private async Task GetTotals()
        {
            // With nothing selected, the search keeps its current LocationId, which is initially
            // the user's location.
            if (SelectedLocation != null)
                TotalsSearch.LocationId = SelectedLocation.LocationId;

            try
            {
                // Only AppException is caught and shown as a notification. Any other exception
                // propagates to the caller.
                Totals = await _towRepository.GetTotalsByAccount(TotalsSearch);
            }
            catch (AppException ex)
            {
                NotificationHandler.ShowNotification("Unable to Retrieve Totals", ex.Message);
            }
        }
    }
}
