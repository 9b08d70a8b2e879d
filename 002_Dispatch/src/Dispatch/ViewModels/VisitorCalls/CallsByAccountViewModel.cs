/*
 * Lets a user pick a visitor account and a start/end range, loads that account's calls from the
 * call repository into Calls, and can turn the loaded list into a PDF that is handed off for
 * emailing. Each date/time dialog copies its DateTime into separate date and time fields when
 * opened and recombines them on save, so GetCalls reads only the combined StartDateTime and
 * EndDateTime. The event aggregator is used both ways: incoming VisitorCall add or edit events
 * trigger a reload, and the email goes out as a published SendEmail event instead of being sent
 * here. The subscription made in the constructor lasts until OnScreenClosing removes it.
 */
using Caliburn.Micro;

using Common.Classes;
using Common.DTOs.Account;

using Dispatch.Classes;
using Dispatch.Exceptions;
using Dispatch.Extensions;
using Dispatch.Models;
using Dispatch.Models.Visitor_Call;
using Dispatch.Providers;
using Dispatch.Reports.VisitorCalls;
using Dispatch.Services;

using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

using AutoMapper;
using System.IO;
using System;

namespace Dispatch.ViewModels.VisitorCalls
{
    /// <summary>
    /// Screen supplies the lifecycle and TryCloseAsync; implementing IHandle&lt;AppEvent&gt; is
    /// what lets the aggregator deliver events to HandleAsync.
    /// </summary>
    public class CallsByAccountViewModel : Screen, IHandle<AppEvent>
    {
        /// <summary>
        /// Unlike the repositories, this gets a default instance at construction and can be swapped
        /// through AccountProvider.
        /// </summary>
        private VisitorAccountProvider _accountProvider = new();
        private readonly VisitorCallRepository _callRepository;
        private readonly EmailAddressRepository _emailAddressRepository;
        private readonly IEventAggregator _eventAggregator;
        private readonly IMapper _mapper;
        private readonly IWindowManager _windowManager;
        private BindableCollection<CallDetailModel> _calls;
        /// <summary>
        /// The separate date and time fields are edit buffers for the two dialogs; only
        /// _startDateTime and _endDateTime feed the query.
        /// </summary>
        private DateTime _endDate;
        /// <summary>
        /// The default range runs from midnight yesterday to the moment of construction; built at
        /// 14:30 on the 10th, the first query covers 00:00 on the 9th through 14:30 on the 10th.
        /// </summary>
        private DateTime _endDateTime = System.DateTime.Now;
        private bool _endDateTimeDisplayIsOpen;
        private DateTime _endTime;
        private AccountNameDto _selectedAccount;
        private DateTime _startDate;
        private DateTime _startDateTime = DateTime.Today.AddDays(-1);
        private bool _startDateTimeDisplayIsOpen;
        private DateTime _startTime;

        public CallsByAccountViewModel(IWindowManager windowManager, IMapper mapper, IEventAggregator eventAggregator, IHttpClientFactory httpClientFactory)
        {
            _windowManager = windowManager;
            _mapper = mapper;
            _eventAggregator = eventAggregator;
            // HandleAsync can start receiving events on a background thread as soon as the view
            // model exists; OnScreenClosing is the matching unsubscribe.
            _eventAggregator.SubscribeOnBackgroundThread(this);
            // Both repositories are built here from the injected factory instead of being injected
            // themselves.
            _callRepository = new(httpClientFactory);
            _emailAddressRepository = new(mapper, httpClientFactory);
        }

        public VisitorAccountProvider AccountProvider
        {
            get => _accountProvider;
            // Every setter in this class returns early on an equal value, so bindings are notified
            // only when the value really changes.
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

        public BindableCollection<CallDetailModel> Calls
        {
            get => _calls;
            set
            {
                if (Equals(_calls, value))
                {
                    return;
                }

                _calls = value;
                NotifyOfPropertyChange(() => Calls);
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

        public bool EndDateTimeDialogIsOpen
        {
            get => _endDateTimeDisplayIsOpen;
            set
            {
                if (_endDateTimeDisplayIsOpen == value)
                {
                    return;
                }

                _endDateTimeDisplayIsOpen = value;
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
            get => _startDateTimeDisplayIsOpen;
            set
            {
                if (_startDateTimeDisplayIsOpen == value)
                {
                    return;
                }

                _startDateTimeDisplayIsOpen = value;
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

        /// <summary>
        /// A null selection returns without querying, so clearing the account leaves the previous
        /// Calls showing.
        /// </summary>
        public async Task AccountSelected()
        {
            if (SelectedAccount is null)
            {
                return;
            }

            await GetCalls();
        }

        public async Task CloseWindow()
        {
            await TryCloseAsync();
        }

        public async Task EmailList()
        {
            // The PDF always goes to the same file name in the temp folder, so each run overwrites
            // the last one.
            var fileName = System.IO.Path.Combine(Path.GetTempPath(), "VisitorList.pdf");

            // Uses whatever Calls currently holds rather than querying again; the title is the
            // account's PropertyName plus a suffix, e.g. "Elm" becomes "Elm VISITOR LIST".
            var report = new VisitorList(this.Calls.ToList(), this.SelectedAccount.PropertyName + " VISITOR LIST");
            var reportResult = report.GenerateReport(fileName);
            // Item1 of the report result gates the email; when it is false nothing is published
            // and no notification is shown here.
            if (reportResult.Item1)
            {
                await CreateEmail(fileName);
            }
        }

        /// <summary>
        /// Cancel only closes the dialog; EndDateTime keeps its value, and the next open reloads
        /// the edit fields from it, dropping unsaved edits.
        /// </summary>
        public void EndDateTimeDialogCancel()
        {
            EndDateTimeDialogIsOpen = false;
        }

        public void EndDateTimeDialogSave()
        {
            EndDateTimeDialogIsOpen = false;
            // Merges EndDate's date with EndTime's time through TimeHelper; the new range takes
            // effect on the next GetCalls, since nothing reloads here.
            EndDateTime = TimeHelper.DateTimeFromDateAndTime(EndDate, EndTime);
        }

        /// <summary>
        /// Sends the account id and current range to the repository and replaces Calls with a new
        /// collection, so the view sees one property change instead of item-by-item edits.
        /// </summary>
        public async Task GetCalls()
        {
            if (this.SelectedAccount is null)
            {
                return;
            }

            var call = new CallsByAccountModel()
            {
                AccountId = this.SelectedAccount.AccountId,
                StartDate = this.StartDateTime,
                EndDate = EndDateTime,
            };
            // Only AppException is caught, shown in the CreateVisitorPdfNotificationArea; on
            // failure Calls keeps its earlier contents.
            try
            {
                List<CallDetailModel> result = await _callRepository.GetCallsByAccount(call);
                Calls = new BindableCollection<CallDetailModel>(result);
            }
            catch (AppException ae)
            {
                NotificationHandler.ShowNotification("Unable to Load Calls", ae.Message, Notification.Wpf.NotificationType.Error, "CreateVisitorPdfNotificationArea");
            }
        }

        /// <summary>
        /// Only VisitorCall events with CallAdded or CallEdited cause a reload; any other entity or
        /// action is ignored, and the reload still does nothing while no account is selected.
        /// </summary>
        public async Task HandleAsync(AppEvent message, CancellationToken cancellationToken)
        {
            if (message.Entity == Common.Classes.Entity.VisitorCall)
            {
                switch (message.Action)
                {
                    case ActionType.CallAdded:
                    case ActionType.CallEdited:
                        await GetCalls();
                        break;
                }
            }
        }

        /// <summary>
        /// Ends delivery of AppEvents to this instance, pairing with the subscription made in the
        /// constructor.
        /// </summary>
        public void OnScreenClosing()
        {
            _eventAggregator.Unsubscribe(this);
        }

        /// <summary>
        /// Seeds the edit fields from the saved EndDateTime before opening, so the dialog starts
        /// from the current value rather than leftover edits.
        /// </summary>
        public void OpenEndDateTimeDialog()
        {
            (DateTime date, DateTime time) = TimeHelper.DateAndTimeFromDate(EndDateTime);
            EndDate = date;
            EndTime = time;
            EndDateTimeDialogIsOpen = true;
        }

        /// <summary>
        /// Same pattern as OpenEndDateTimeDialog, seeded from StartDateTime.
        /// </summary>
        public void OpenStartDateTimeDialog()
        {
            (DateTime date, DateTime time) = TimeHelper.DateAndTimeFromDate(StartDateTime);
            StartDate = date;
            StartTime = time;
            StartDateTimeDialogIsOpen = true;
        }

        public void StartDateTimeDialogCancel()
        {
            StartDateTimeDialogIsOpen = false;
        }

        public void StartDateTimeDialogSave()
        {
            StartDateTimeDialogIsOpen = false;
            // Recombines the two edit fields; as with the end dialog, Calls is not reloaded here.
            StartDateTime = TimeHelper.DateTimeFromDateAndTime(StartDate, StartTime);
        }

        private async Task CreateEmail(string path)
        {
            try
            {
                // A null list from the repository stops here with a warning, and no email event is
                // published.
                List<EmailAddressModel> emailAddresses = await _emailAddressRepository.GetByAccount(this.SelectedAccount.AccountId);
                if (emailAddresses == null)
                {
                    NotificationHandler.ShowNotification("Missing Email Addresses", $"There are no email addresses for this account.", Notification.Wpf.NotificationType.Warning, "CreateVisitorPdfNotificationArea");
                    return;
                }

                // Subject and body use today's date, not the report's StartDateTime/EndDateTime
                // range; the only attachment is the PDF path passed in.
                var email = new EmailMessage()
                {
                    Body = $@"<b>Contoso Towing Visitor List</b><br><br>
                              Attached is the visitor list for {DateTime.Today.ToString("MM/dd/yyyy")}<br><br>
                              office@contosotowing.example<br>
                              555-555-0100",
                    Attachments = new List<string>() { path },
                    Subject = $"Visitor List for {DateTime.Today.ToShortDateString()}"
                };
                // Each address record contributes its Address string as a recipient, in the order
                // the repository returned them.
                email.ToAddresses = new List<string>(emailAddresses.Select(e => e.Address));

                // Sending is left to whatever handles SendEmail events; the entity is VisitorList
                // and Item carries the account's PropertyName.
                await this._eventAggregator.PublishOnBackgroundThreadAsync(new AppEvent()
                {
                    Action = ActionType.SendEmail,
                    EmailMessage = email,
                    Entity = Common.Classes.Entity.VisitorList,
                    Item = this.SelectedAccount.PropertyName,
                });
            }
            catch (AppException ae)
            {
                NotificationHandler.ShowNotification("Unable to Send Email", ae.Message, Notification.Wpf.NotificationType.Error, "CreateVisitorPdfNotificationArea");
            }
        }
    }
}
