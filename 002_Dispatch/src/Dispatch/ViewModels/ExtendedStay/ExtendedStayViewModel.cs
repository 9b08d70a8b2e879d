/*
 * Drives the extended-stay entry screen. It loads the extended-stay accounts for the selected
 * locations, and when an account is chosen it fetches that account's entries for one date and the
 * vehicles or passes used within the account's limit period. It then records new entries through
 * the repository and refreshes both lists. The account's flags switch every step between pass mode
 * (pass number and colour) and plate mode (plate, make and model). Most public methods read
 * SelectedAccount without checking it, so AccountSelected is expected to run first, and an Updated
 * event for extended stays re-runs both fetches.
 */
using AutoMapper;
using Caliburn.Micro;
using Common.Classes;
using Common.DTOs.Account;
using Common.DTOs.ExtendedStay;
using Common.Extensions;
using Dispatch.Classes;
using Dispatch.Exceptions;
using Dispatch.Models;
using Dispatch.Providers;
using Dispatch.Reports.ExtendedStay;
using Dispatch.Services;
using Dispatch.Static;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;


namespace Dispatch.ViewModels.ExtendedStay
{

    /// <summary>
    /// A Caliburn screen that also receives AppEvent messages through HandleAsync, so other windows
    /// can make it refresh.
    /// </summary>
    public class ExtendedStayViewModel : Screen, IHandle<AppEvent>
    {
        #region Fields
        private readonly AccountRepository _accountRepository;
        private readonly IEventAggregator _eventAggregator;
        private readonly ExtendedStayRepository _extendedStayRepository;
        private readonly IHttpClientFactory _httpClientFactory;
        private readonly IMapper _mapper;
        private readonly IWindowManager _windowManager;
        private string _dayNightText = string.Empty;
        private BindableCollection<AccountExtendedStayDto> _accounts;
        /// <summary>
        /// The reference date for the period query in GetVehiclesInPeriod. The back and forward
        /// buttons move it, and it supplies the month name in SetInfoText.
        /// </summary>
        private DateTime _atLimitDate;
        /// <summary>
        /// The entry form's buffer: the view binds to it and edits it in place. It starts non-null
        /// because PlateSelected and SetDefaultPassColor write into it before any save.
        /// </summary>
        private ExtendedStayDto _extendedStay = new();
        /// <summary>
        /// The date a new entry is saved under and the date GetExtendedStays queries.
        /// </summary>
        private DateTime _extendedStayDate;
        private BindableCollection<ExtendedStayDto> _extendedStays;
        /// <summary>
        /// AccountSelected copies the selected account's id onto this provider and the one below.
        /// </summary>
        private ExtendedStayPassProvider _extendedStayPassProvider = new();
        private ExtendedStayPlateProvider _extendedStayProvider = new();
        private BindableCollection<string> _passColors;
        private BindableCollection<string> _passNumbers;
        private List<PlateMakeModelDto> _plates;
        private BindableCollection<ExtendedStayDto> _readyExtendedStays;
        private AccountExtendedStayDto _selectedAccount;
        private ExtendedStayDto _selectedExtendedStay;
        /// <summary>
        /// MakeLostFocus passes the typed make into this provider.
        /// </summary>
        private VehicleModelProvider _vehicleModelProvider = new();
        private string _visitorPeriodText = string.Empty;
        private string _visitorRulesText;
        #endregion

        #region Constructor
        public ExtendedStayViewModel(IEventAggregator eventAggregator, IWindowManager windowManager, IMapper mapper, IHttpClientFactory httpClientFactory)
        {
            _eventAggregator = eventAggregator;
            // Registers this instance so that HandleAsync receives published AppEvent messages on
            // a background thread.
            _eventAggregator.SubscribeOnBackgroundThread(this);
            _windowManager = windowManager;
            _mapper = mapper;
            _httpClientFactory = httpClientFactory;
            _extendedStayRepository = new ExtendedStayRepository(httpClientFactory);
            _accountRepository = new AccountRepository(_mapper, httpClientFactory);

            // No account is selected yet, so GetAdjustedDate returns today for both dates.
            // AccountSelected recomputes them once the account's rules are known.
            ExtendedStayDate = GetAdjustedDate();
            AtLimitDate = GetAdjustedDate();

            // Started without awaiting, so the constructor returns before accounts arrive. Until
            // then Accounts is null and the combo box stays disabled.
            _ = GetExtendedStayAccounts();
        }
        #endregion

        #region Properties
        /// <summary>
        /// The lifted comparison makes a null collection give false, the same as an empty one.
        /// </summary>
        public bool AccountComboBoxEnabled => Accounts?.Count > 0;
        public BindableCollection<AccountExtendedStayDto> Accounts
        {
            get { return _accounts; }
            set
            {
                if (Equals(_accounts, value))
                {
                    return;
                }
                _accounts = value;
                // AccountComboBoxEnabled is derived from Accounts, so it is notified here or the
                // view would not re-evaluate it.
                NotifyOfPropertyChange(() => AccountComboBoxEnabled);
                NotifyOfPropertyChange(() => Accounts);
            }
        }

        public DateTime AtLimitDate
        {
            get { return _atLimitDate; }
            set
            {
                if (_atLimitDate.Equals(value))
                {
                    return;
                }
                _atLimitDate = value;
                NotifyOfPropertyChange(() => AtLimitDate);
            }
        }
        public string DayNightText
        {
            get { return _dayNightText; }
            set
            {
                if (string.Equals(_dayNightText, value, StringComparison.Ordinal))
                {
                    return;
                }
                _dayNightText = value;
                NotifyOfPropertyChange(() => DayNightText);
            }
        }
        public bool DetailVisible => SelectedAccount != null;

        public ExtendedStayDto ExtendedStay
        {
            get { return _extendedStay; }
            set
            {
                if (Equals(_extendedStay, value))
                {
                    return;
                }
                _extendedStay = value;
                NotifyOfPropertyChange(() => ExtendedStay);
            }
        }
        public DateTime ExtendedStayDate
        {
            get { return _extendedStayDate; }
            set
            {
                if (_extendedStayDate.Equals(value))
                {
                    return;
                }
                _extendedStayDate = value;
                NotifyOfPropertyChange(() => ExtendedStayDate);
            }
        }
        public ExtendedStayPassProvider ExtendedStayPassProvider
        {
            get { return _extendedStayPassProvider; }
            set
            {
                if (Equals(_extendedStayPassProvider, value))
                {
                    return;
                }
                _extendedStayPassProvider = value;
                NotifyOfPropertyChange(() => ExtendedStayPassProvider);
            }
        }

        public ExtendedStayPlateProvider ExtendedStayProvider
        {
            get { return _extendedStayProvider; }
            set
            {
                if (Equals(_extendedStayProvider, value))
                {
                    return;
                }
                _extendedStayProvider = value;
                NotifyOfPropertyChange(() => ExtendedStayProvider);
            }
        }
        public BindableCollection<ExtendedStayDto> ExtendedStays
        {
            get { return _extendedStays; }
            set
            {
                if (Equals(_extendedStays, value))
                {
                    return;
                }
                _extendedStays = value;
                NotifyOfPropertyChange(() => ExtendedStays);
            }
        }
        public BindableCollection<string> PassColors
        {
            get { return _passColors; }
            set
            {
                if (Equals(_passColors, value))
                {
                    return;
                }
                _passColors = value;
                NotifyOfPropertyChange(() => PassColors);
            }
        }
        public BindableCollection<string> PassNumbers
        {
            get { return _passNumbers; }
            set
            {
                if (Equals(_passNumbers, value))
                {
                    return;
                }
                _passNumbers = value;
                NotifyOfPropertyChange(() => PassNumbers);
            }
        }
        public List<PlateMakeModelDto> Plates
        {
            get { return _plates; }
            set
            {
                if (Equals(_plates, value))
                {
                    return;
                }
                _plates = value;
                NotifyOfPropertyChange(() => Plates);
            }
        }

        public BindableCollection<ExtendedStayDto> ReadyExtendedStays
        {
            get { return _readyExtendedStays; }
            set
            {
                if (Equals(_readyExtendedStays, value))
                {
                    return;
                }
                _readyExtendedStays = value;
                NotifyOfPropertyChange(() => ReadyExtendedStays);
            }
        }
        public AccountExtendedStayDto SelectedAccount
        {
            get { return _selectedAccount; }
            set
            {
                if (Equals(_selectedAccount, value))
                {
                    return;
                }
                _selectedAccount = value;
                // DetailVisible depends only on SelectedAccount, so it is raised together with it.
                NotifyOfPropertyChange(() => DetailVisible);
                NotifyOfPropertyChange(() => SelectedAccount);
            }
        }
        public ExtendedStayDto SelectedExtendedStay
        {
            get { return _selectedExtendedStay; }
            set
            {
                if (Equals(_selectedExtendedStay, value))
                {
                    return;
                }
                _selectedExtendedStay = value;
                NotifyOfPropertyChange(() => SelectedExtendedStay);
            }
        }
        public VehicleModelProvider VehicleModelProvider
        {
            get { return _vehicleModelProvider; }
            set
            {
                if (Equals(_vehicleModelProvider, value))
                {
                    return;
                }
                _vehicleModelProvider = value;
                NotifyOfPropertyChange(() => VehicleModelProvider);
            }
        }
        public string VisitorPeriodText
        {
            get { return _visitorPeriodText; }
            set
            {
                if (string.Equals(_visitorPeriodText, value, StringComparison.Ordinal))
                {
                    return;
                }
                _visitorPeriodText = value;
                NotifyOfPropertyChange(() => VisitorPeriodText);
            }
        }
        public string VisitorRulesText
        {
            get { return _visitorRulesText; }
            set
            {
                if (string.Equals(_visitorRulesText, value, StringComparison.Ordinal))
                {
                    return;
                }
                _visitorRulesText = value;
                NotifyOfPropertyChange(() => VisitorRulesText);
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Runs the account-dependent loads in sequence. First it fetches the entries for the entry
        /// date, then the period list, then either pass colours plus the default colour (pass mode)
        /// or the known plates (plate mode). After that it fills the info texts, hands the account
        /// id to both providers, and finally resets both dates using the now-known account rule.
        /// </summary>
        public async Task AccountSelected()
        {
            await GetExtendedStays();
            await GetVehiclesInPeriod();

            if (SelectedAccount.EsUsePassOnly)
            {
                await GetPassColors();
                SetDefaultPassColor();
            }
            else
            {
                await GetPlateNumbers();
            }
            SetInfoText();
            ExtendedStayProvider.AccountId = SelectedAccount.AccountId;
            ExtendedStayPassProvider.AccountId = SelectedAccount.AccountId;
            ExtendedStayDate = GetAdjustedDate();
            AtLimitDate = GetAdjustedDate();
        }

        public async Task CloseWindow()
        {
            await TryCloseAsync();
        }

        /// <summary>
        /// Moves AtLimitDate back one fixed period. Rolling-period accounts, or ones where
        /// EsFixedPeriod is null (GetValueOrDefault gives false), are left unchanged.
        /// </summary>
        public void DateBackButtonClick()
        {
            if (SelectedAccount.EsFixedPeriod.GetValueOrDefault())
            {
                if (SelectedAccount.EsPeriodLength == 1)
                {
                    // For a weekly period, EsWeeklyStartDate is cast to a DayOfWeek and the last
                    // occurrence of that day relative to AtLimitDate is found. The day before it
                    // is taken as the end of the previous week.
                    DateTime lastSunday = DateTimeExtensions.GetLastOccurrenceOfDay((DayOfWeek)SelectedAccount.EsWeeklyStartDate, AtLimitDate);
                    DateTime lastNight = lastSunday.AddDays(-1);
                    AtLimitDate = lastNight;
                }
                else
                {
                    // For a monthly period, one day before the first of the current month is the
                    // last day of the previous month. For example, any date in March becomes the
                    // last day of February.
                    DateTime ldm = AtLimitDate.FirstDayOfMonth();
                    AtLimitDate = ldm.AddDays(-1);
                }
            }
        }


        /// <summary>
        /// Moves AtLimitDate forward one fixed period. Like the back button, it only changes the
        /// date and fetches nothing itself.
        /// </summary>
        public void DateFowardButtonClick()
        {
            if (SelectedAccount.EsFixedPeriod.GetValueOrDefault())
            {
                if (SelectedAccount.EsPeriodLength == 1)
                {
                    // Weekly: the start-day occurrence is found relative to a date one week ahead,
                    // and six days are added to land on the final day of that week.
                    DateTime nextSunday = DateTimeExtensions.GetLastOccurrenceOfDay((DayOfWeek)SelectedAccount.EsWeeklyStartDate, AtLimitDate.AddDays(7));
                    AtLimitDate = nextSunday.AddDays(6);
                }
                else
                {
                    // Monthly: the first of the month plus two months minus one day is the last
                    // day of the next month. From 10 January this gives 1 March minus one day,
                    // which is 28 or 29 February.
                    AtLimitDate = AtLimitDate.FirstDayOfMonth().AddMonths(2).AddDays(-1);
                }
            }
        }


        /// <summary>
        /// Does nothing without an account. On an AppException it shows a notification and leaves
        /// the previous ExtendedStays list in place.
        /// </summary>
        public async Task GetExtendedStays()
        {
            if (SelectedAccount == null)
            {
                return;
            }

            try
            {
                List<ExtendedStayDto> extendedStays = await _extendedStayRepository.GetByAccount(new ExtendedStaysByAccountDto
                {
                    AccountId = SelectedAccount.AccountId,
                    Date = ExtendedStayDate
                });
                ExtendedStays = new BindableCollection<ExtendedStayDto>(extendedStays);
            }
            catch (AppException ex)
            {
                NotificationHandler.ShowNotification("Unable to retrieve extended stays", ex.Message);
            }
        }

        /// <summary>
        /// Fetches the stays in the period that contains AtLimitDate. SetInfoText runs first so the
        /// month name in the period text follows the current AtLimitDate.
        /// </summary>
        public async Task GetVehiclesInPeriod()
        {
            if (SelectedAccount == null)
            {
                return;
            }
            SetInfoText();
            try
            {
                List<ExtendedStayDto> extendedStays = await _extendedStayRepository.GetVehiclesByAccountInPeriod(new ExtendedStaysByAccountDto
                {
                    AccountId = SelectedAccount.AccountId,
                    Date = AtLimitDate
                });
                if (SelectedAccount.EsUsePassOnly)
                {

                    // Pass numbers are padded before sorting so that digit strings of different
                    // lengths order by value. For example, "00042" sorts before "00100", whereas
                    // "42" would sort after "100". Colour and then date break ties.
                    ReadyExtendedStays = new BindableCollection<ExtendedStayDto>(extendedStays
                        .OrderBy(extendedStays => extendedStays.PassNumber.PadWithLeadingZeros(5))
                        .ThenBy(extendedStays => extendedStays.PassColor).ThenBy(extendedStays => extendedStays.UsedDate)
                    );
                }
                else
                {
                    // Plate mode groups by plate, then orders each group by date.
                    ReadyExtendedStays = new BindableCollection<ExtendedStayDto>(extendedStays
                        .OrderBy(extendedStays => extendedStays.VehiclePlate).ThenBy(extendedStays => extendedStays.UsedDate)
                    );
                }
                // Must run after sorting, because SetRowColors detects groups only as runs of
                // adjacent rows with the same key.
                SetRowColors(ReadyExtendedStays);
            }
            catch (AppException ex)
            {
                NotificationHandler.ShowNotification("Unable to retrieve extended stays this period", ex.Message);
            }
        }

        /// <summary>
        /// Only ExtendedStay Updated events trigger a refresh, and all other messages are ignored.
        /// With no account selected, both fetches return at once.
        /// </summary>
        public async Task HandleAsync(AppEvent message, CancellationToken cancellationToken)
        {
            if (message.Entity == Entity.ExtendedStay && message.Action == ActionType.Updated)
            {
                await GetExtendedStays();
                await GetVehiclesInPeriod();
            }
        }

        /// <summary>
        /// A blank make leaves the model provider's previous make in place.
        /// </summary>
        public void MakeLostFocus()
        {
            if (!string.IsNullOrWhiteSpace(ExtendedStay.VehicleMake))
            {
                VehicleModelProvider.VehicleMake = ExtendedStay.VehicleMake;
            }

        }

        /// <summary>
        /// Copies make and model from the chosen known plate into the form, and a null selection
        /// clears both.
        /// </summary>
        public void PlateSelected(PlateMakeModelDto plateMakeModel)
        {
            if (plateMakeModel == null)
            {
                ExtendedStay.VehicleMake = null;
                ExtendedStay.VehicleModel = null;
            }
            else
            {
                ExtendedStay.VehicleMake = plateMakeModel.Make;
                ExtendedStay.VehicleModel = plateMakeModel.Model;
            }
            // The buffer was mutated in place, so its setter never fired. This raises the change
            // by hand so the bound fields update.
            NotifyOfPropertyChange(nameof(ExtendedStay));
        }

        /// <summary>
        /// An empty period list produces no report. The report gets a copy of the list, the limit
        /// date as a short date string and the account's pass-mode and date-mode flags, and it
        /// returns its failure as a tuple.
        /// </summary>
        public void PrintReport()
        {
            if (ReadyExtendedStays.Count == 0)
            {
                return;
            }
            ExtendedStayReport extendedStayReport = new(SelectedAccount.PropertyName, ReadyExtendedStays.ToList(), AtLimitDate.ToShortDateString(), SelectedAccount.EsUsePassOnly, SelectedAccount.EsEnteredDateIsToday);
            (bool success, string message) = extendedStayReport.GenerateReport();
            if (!success)
            {
                NotificationHandler.ShowNotification("Unable to Create Report", message);
            }
        }

        /// <summary>
        /// Builds a new DTO from the form instead of sending the bound buffer. Identifiers are
        /// trimmed and uppercased so the same pass or plate typed in different case is stored
        /// alike.
        /// </summary>
        public async Task SaveEntry()
        {
            ExtendedStayDto extendedStay = new()
            {
                AccountId = SelectedAccount.AccountId,
                UsedDate = ExtendedStayDate,
                UserId = AppState.CurrentUser.UserId
            };
            if (SelectedAccount.EsUsePassOnly)
            {
                extendedStay.PassNumber = ExtendedStay.PassNumber.Trim().ToUpper();
                // The pass colour is stored only for accounts where colour matters. Otherwise it
                // stays unset on the saved entry.
                if (SelectedAccount.EsPassColorMatters)
                {
                    extendedStay.PassColor = ExtendedStay.PassColor.Trim().ToUpper();
                }
            }
            else
            {
                extendedStay.VehiclePlate = ExtendedStay.VehiclePlate.Trim().ToUpper();
                extendedStay.VehicleMake = ExtendedStay.VehicleMake;
                extendedStay.VehicleModel = ExtendedStay.VehicleModel;
            }
            try
            {
                // A result above zero counts as success, and any other result shows a generic
                // message.
                if (await _extendedStayRepository.Create(extendedStay) > 0)
                {
                    if (SelectedAccount.EsUsePassOnly)
                    {
                        // Adds a newly used colour to the drop-down so it can be picked next time
                        // without reloading the list.
                        if (!PassColors.Contains(ExtendedStay.PassColor))
                        {
                            PassColors.Add(extendedStay.PassColor);
                        }
                    }
                    // The buffer is replaced before SetDefaultPassColor so the default colour
                    // lands on the new, empty form rather than on the saved one.
                    ExtendedStay = new ExtendedStayDto();
                    await GetExtendedStays();
                    await GetVehiclesInPeriod();
                    SetDefaultPassColor();
                }
                else
                {
                    NotificationHandler.ShowNotification("Unable to save extended stay", "See log for details.");
                }
            }
            catch (AppException ex)
            {
                NotificationHandler.ShowNotification("Unable to save extended stay", ex.Message);
            }
        }

        /// <summary>
        /// A date change reloads known plates only in plate mode, then the entries for the new
        /// entry date. The period list is not refreshed here.
        /// </summary>
        public async Task SelectedDateChanged()
        {
            if (!SelectedAccount.EsUsePassOnly)
            {
                await GetPlateNumbers();
            }
            await GetExtendedStays();
        }

        /// <summary>
        /// A null row is ignored. The detail dialog is opened modally, owned by this screen's
        /// window, and receives the entry id and the pass-mode flag.
        /// </summary>
        public async Task ShowDetail(ExtendedStayDto extendedStay)
        {
            if (extendedStay is not null)
            {
                dynamic settings = SetOwnerToThis();
                await _windowManager.ShowDialogAsync(new ExtendedStayDetailViewModel(extendedStay.Id, SelectedAccount.EsUsePassOnly, _windowManager, _eventAggregator, _httpClientFactory), null, settings);
            }
        }
        /// <summary>
        /// Picks the default entry date. With no account it returns today. For accounts that record
        /// the night rather than the morning it returns yesterday: opened on a Tuesday, it gives
        /// Monday, which matches the "Enter for night of" label.
        /// </summary>
        private DateTime GetAdjustedDate()
        {
            if (SelectedAccount == null)
            {
                return DateTime.Today;
            }
            if (!SelectedAccount.EsEnteredDateIsToday)
            {
                return DateTime.Today.AddDays(-1);
            }
            else
            {
                return DateTime.Today;
            }
        }
        /// <summary>
        /// Accounts are requested for the locations held in AppState.SelectedLocations, and a
        /// failure leaves Accounts null.
        /// </summary>
        private async Task GetExtendedStayAccounts()
        {
            try
            {
                List<AccountExtendedStayDto> accounts = await _accountRepository.GetExtendedStayAccounts(AppState.SelectedLocations);
                Accounts = new BindableCollection<AccountExtendedStayDto>(accounts);
            }
            catch (AppException ex)
            {
                NotificationHandler.ShowNotification("Unable to retrieve accounts", ex.Message);
            }
        }

        private async Task GetPassColors()
        {
            try
            {
                List<string> passColors = await _extendedStayRepository.GetPassColors(SelectedAccount.AccountId);
                PassColors = new BindableCollection<string>(passColors);
            }
            catch (AppException ex)
            {
                NotificationHandler.ShowNotification("Unable to retrieve pass colors", ex.Message);
            }
        }
        /// <summary>
        /// Plates are sorted by plate text before being exposed for the picker.
        /// </summary>
        private async Task GetPlateNumbers()
        {
            try
            {
                List<PlateMakeModelDto> plates = await _extendedStayRepository.GetPlatesByAccount(SelectedAccount.AccountId);
                Plates = plates.OrderBy(p => p.Plate).ToList();
            }
            catch (AppException ex)
            {
                NotificationHandler.ShowNotification("Unable to retieve plate numbers", ex.Message);
            }
        }

        /// <summary>
        /// Applies the account's default colour only in pass mode and only when one is set.
        /// Otherwise it clears the colour, then notifies because the buffer was changed in place.
        /// </summary>
        private void SetDefaultPassColor()
        {
            if (SelectedAccount.EsUsePassOnly && !string.IsNullOrWhiteSpace(SelectedAccount.EsDefaultPassColor))
            {
                ExtendedStay.PassColor = SelectedAccount.EsDefaultPassColor!;
            }
            else
            {
                ExtendedStay.PassColor = string.Empty;
            }
            NotifyOfPropertyChange(() => ExtendedStay);
        }

        /// <summary>
        /// Chooses label texts by period type: fixed weekly (EsPeriodLength 1), other fixed periods
        /// as monthly, and rolling periods of EsRollingPeriodDays. A null EsConsecutiveDays is
        /// treated as not consecutive.
        /// </summary>
        private void SetInfoText()
        {
            DayNightText = SelectedAccount.EsEnteredDateIsToday ? "Enter for morning of" : "Enter for night of";
            if (SelectedAccount.EsFixedPeriod.GetValueOrDefault())
            {
                if (SelectedAccount.EsPeriodLength == 1)
                {
                    // If the start-day value is outside 0 to 6, Enum.GetName returns null, and the
                    // day name then appears empty in the text.
                    VisitorPeriodText = "Visitors this week since " + Enum.GetName(typeof(DayOfWeek), SelectedAccount.EsWeeklyStartDate);
                    VisitorRulesText = $"Maximum {SelectedAccount.EsMaximunCallsInPeriod} {(SelectedAccount.EsConsecutiveDays == true ? "consecutive" : "")} nights per week. Starts on {Enum.GetName(typeof(DayOfWeek), SelectedAccount.EsWeeklyStartDate)}";
                }
                else
                {
                    // The month name comes from the current culture's calendar for AtLimitDate's
                    // month.
                    VisitorPeriodText = $"Visitors for month of " + System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.GetMonthName(AtLimitDate.Month);
                    VisitorRulesText = $"Maximum {SelectedAccount.EsMaximunCallsInPeriod} {(SelectedAccount.EsConsecutiveDays == true ? "consecutive" : "")} nights per month";
                }
            }
            else
            {
                VisitorPeriodText = $"Visitors for last {SelectedAccount.EsRollingPeriodDays} days";
                VisitorRulesText = $"Maximum {SelectedAccount.EsMaximunCallsInPeriod} {(SelectedAccount.EsConsecutiveDays == true ? "consecutive" : "")} nights per {SelectedAccount.EsRollingPeriodDays} day period";
            }
        }

        /// <summary>
        /// Caliburn's window manager copies each property of this settings object onto the dialog
        /// window, so Owner ties the dialog to this screen's window. If the view is not a Window,
        /// Owner is null.
        /// </summary>
        private dynamic SetOwnerToThis()
        {
            dynamic settings = new System.Dynamic.ExpandoObject();
            settings.Owner = GetView() as System.Windows.Window;
            return settings;
        }
        /// <summary>
        /// Walks the sorted list once, grouping adjacent rows by pass number plus colour, or by
        /// plate. Every row in a group gets the same Odd flag, and the flag alternates from group
        /// to group. The last row of each group with more than one entry receives NightCount, while
        /// single-entry groups are left unchanged.
        /// </summary>
        private void SetRowColors(BindableCollection<ExtendedStayDto> readyExtendedStays)
        {
            string lastPass = string.Empty;
            bool oddRow = true;
            int count = 0;
            foreach (ExtendedStayDto readyStay in readyExtendedStays)
            {
                string passControl;
                if (SelectedAccount.EsUsePassOnly)
                {
                    passControl = readyStay.PassNumber + readyStay.PassColor;
                }
                else
                {
                    passControl = readyStay.VehiclePlate;
                }
                // A new key closes the previous group. count holds that group's rows minus one, so
                // a previous group of three rows has count 2 and its final row at index i - 1 gets
                // NightCount 3.
                if (passControl != lastPass)
                {
                    int i = readyExtendedStays.IndexOf(readyStay);
                    if (i > 0 && count > 0)
                    {
                        readyExtendedStays[i - 1].NightCount = count + 1;
                        count = 0;
                    }

                    // Toggling only on a key change keeps shading constant within a group. Keys A,
                    // A, B give Odd true, true, false.
                    oddRow = !oddRow;
                    lastPass = passControl;
                }
                else
                {
                    // Counts the extra rows of the current group.
                    count++;
                }

                readyStay.Odd = !oddRow;
            }
            // The last group has no following key to close it, so its count is written to the
            // final row here.
            if (count > 0)
            {
                readyExtendedStays[readyExtendedStays.Count - 1].NightCount = count + 1;
            }
        }
    }
    #endregion
}
