/*
 * Lists account clears within a start and end range, optionally filtered to one account. The
 * constructor subscribes to the event aggregator and starts an initial load covering from 07:00
 * seven days ago up to now. Each end of the range is a combined DateTime, edited through a dialog
 * that splits it into separate Date and Time properties. Opening the dialog copies the combined
 * value into that pair, saving recombines them, and cancelling discards the edits. The View
 * command and any Dispatch LoadAccountsClear event both rerun the same query and replace the whole
 * collection.
 */
using Caliburn.Micro;
using Common.Classes;
using Common.DTOs.Account;
using Dispatch.Exceptions;
using Dispatch.Models;
using Dispatch.Models.AccountClear;
using Dispatch.Providers;
using Dispatch.Services;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Dispatch.Classes;
using Dispatch.Extensions;

namespace Dispatch.ViewModels.AccountClear
{
    [ExcludeFromCodeCoverage]
    [SuppressMessage(category: "ReSharper", checkId: "ClassNeverInstantiated.Global")]
    public class AccountsClearViewModel : Screen, IHandle<AppEvent>
    {
        private readonly AccountClearRepository _accountClearRepository;
        private readonly IEventAggregator _eventAggregator;

        public AccountsClearViewModel(
            IEventAggregator eventAggregator,
            IHttpClientFactory httpClientFactory)
        {
            _accountClearRepository = new AccountClearRepository(httpClientFactory);
            _eventAggregator = eventAggregator;

            // Because of this subscription, HandleAsync runs on a background thread when
            // AccountClearViewModel publishes LoadAccountsClear after a save.
            _eventAggregator.SubscribeOnBackgroundThread(this);

            // The load is started without being awaited, so the constructor returns first and the
            // list fills in once the query completes.
            GetInitialData();
        }

        public AccountProvider AccountProvider
        {
            get => _accountProvider;
            set
            {
                if (Equals(_accountProvider, value))
                {
                    return;
                }

                _accountProvider = value;
                NotifyOfPropertyChange(() => AccountProvider);
            }
        }

        public BindableCollection<AccountClearListModel> AccountsClear
        {
            get => _accountsClear;
            set
            {
                if (Equals(_accountsClear, value))
                {
                    return;
                }

                _accountsClear = value;
                NotifyOfPropertyChange(() => AccountsClear);
            }
        }

        public DateTime EndDate
        {
            get => _endDate;
            set
            {
                // DateTime.Equals compares ticks only, so two values at the same instant but with
                // a different Kind count as equal and raise no notification.
                if (DateTime.Equals(_endDate, value))
                {
                    return;
                }

                _endDate = value;
                NotifyOfPropertyChange(() => EndDate);
            }
        }

        /// <summary>
        /// EndDateTime is the value sent in the query; EndDate and EndTime are only the dialog's
        /// editing copies.
        /// </summary>
        public DateTime EndDateTime
        {
            get => _endDateTime;
            set
            {
                if (DateTime.Equals(_endDateTime, value))
                {
                    return;
                }

                _endDateTime = value;
                NotifyOfPropertyChange(() => EndDateTime);
            }
        }

        /// <summary>
        /// The open, save and cancel commands for the end dialog toggle this flag.
        /// </summary>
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

        public AccountNameDto SelectedAccount
        {
            get => _selectedAccount;
            set
            {
                if (Equals(_selectedAccount, value))
                {
                    return;
                }

                _selectedAccount = value;
                NotifyOfPropertyChange(() => SelectedAccount);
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

        public DateTime StartDateTime
        {
            get => _startDateTime;
            set
            {
                if (DateTime.Equals(_startDateTime, value))
                {
                    return;
                }

                _startDateTime = value;
                NotifyOfPropertyChange(() => StartDateTime);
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

        #region Commands

        public async Task CloseWindow()
        {
            await TryCloseAsync();
        }

        /// <summary>
        /// Cancel only closes the dialog: EndDateTime keeps its value, and the discarded edits are
        /// overwritten the next time the dialog opens.
        /// </summary>
        public void EndDateTimeDialogCancel()
        {
            EndDateTimeDialogIsOpen = false;
        }

        /// <summary>
        /// The dialog is closed first, then the edited date and time are merged back through
        /// TimeHelper into the value used by the query.
        /// </summary>
        public void EndDateTimeDialogSave()
        {
            EndDateTimeDialogIsOpen = false;
            EndDateTime = TimeHelper.DateTimeFromDateAndTime(EndDate, EndTime);
        }

        /// <summary>
        /// Only Dispatch events with the LoadAccountsClear action trigger a reload; every other
        /// event is ignored.
        /// </summary>
        public async Task HandleAsync(AppEvent message, CancellationToken cancellationToken)
        {
            // The property pattern also fails on a null message, so a null event is ignored.
            if (message is { Entity: Entity.Dispatch, Action: ActionType.LoadAccountsClear })
            {
                await GetAccountsClear();
            }
        }

        /// <summary>
        /// The current EndDateTime is copied into the editing pair before the dialog opens, so the
        /// dialog shows the saved value rather than earlier unsaved edits.
        /// </summary>
        public void OpenEndDateTimeDialog()
        {
            (EndDate, EndTime) = TimeHelper.DateAndTimeFromDate(EndDateTime);
            EndDateTimeDialogIsOpen = true;
        }

        /// <summary>
        /// This mirrors OpenEndDateTimeDialog for the start of the range.
        /// </summary>
        public void OpenStartDateTimeDialog()
        {
            (StartDate, StartTime) = TimeHelper.DateAndTimeFromDate(StartDateTime);
            StartDateTimeDialogIsOpen = true;
        }

        public void StartDateTimeDialogCancel()
        {
            StartDateTimeDialogIsOpen = false;
        }

        /// <summary>
        /// This mirrors EndDateTimeDialogSave, and StartDateTime is the value that the next query
        /// uses.
        /// </summary>
        public void StartDateTimeDialogSave()
        {
            StartDateTimeDialogIsOpen = false;
            StartDateTime = TimeHelper.DateTimeFromDateAndTime(StartDate, StartTime);
        }

        public async Task View()
        {
            await GetAccountsClear();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// The query is built from the combined start and end values and the selected account's id;
        /// with no account selected, AccountId is left null. A new collection is always assigned,
        /// so the setter's reference check passes and the view refreshes. On AppException the
        /// previous list stays, and the notification is shown without a specific area name.
        /// </summary>
        private async Task GetAccountsClear()
        {
            try
            {
                var query = new AccountClearQueryModel
                {
                    StartDate = StartDateTime,
                    EndDate = EndDateTime,
                    AccountId = SelectedAccount?.AccountId
                };

                var accountClears = await _accountClearRepository.Get(query);
                AccountsClear = new BindableCollection<AccountClearListModel>(accountClears);
            }
            catch (AppException e)
            {
                NotificationHandler.ShowNotification(
                    title: "Unable to Load Accounts Clear",
                    message: e.Message);
            }
        }

        private async Task GetInitialData()
        {
            // Midnight today, minus seven days, plus seven hours gives 07:00 one week ago as the
            // default start.
            StartDateTime = DateTime.Today.AddDays(-7).AddHours(7);
            // DateTime.Now includes the current time of day, so the default range ends at the
            // moment the load begins.
            EndDateTime = DateTime.Now;

            await GetAccountsClear();
        }

        #endregion

        #region Backing Fields

        /// <summary>
        /// AppState is reached through the Static namespace qualifier; the provider starts with the
        /// locations selected when the instance is created.
        /// </summary>
        private AccountProvider _accountProvider = new AccountProvider { Locations = Static.AppState.SelectedLocations };
        private BindableCollection<AccountClearListModel> _accountsClear;
        private DateTime _endDate;
        private DateTime _endDateTime;
        private bool _endDateTimeDialogIsOpen;
        private DateTime _endTime;
        private AccountNameDto _selectedAccount;
        private DateTime _startDate;
        private DateTime _startDateTime;
        private bool _startDateTimeDialogIsOpen;
        private DateTime _startTime;

        #endregion
    }
}
