/*
 * Builds a PDF list of visitor calls for one account and either saves it to the desktop or emails
 * it to the account's addresses and/or to selected drivers. When constructed with an account id,
 * the account is loaded in the background and mapped into SelectedAccount, and then the working
 * drivers for its location fill Drivers. SavePdf and SendList both fetch calls through GetCalls,
 * which picks its query from CurrentPeriod. Both ask for confirmation when there are no calls and
 * render the file with VisitorList. SendList then passes the file path to CreateEmail, which
 * publishes SendEmail events on the event aggregator instead of sending mail itself, and the
 * window closes only when report generation reports success.
 */
using AutoMapper;
using Caliburn.Micro;
using Common.Classes;
using Common.DTOs.Account;
using Dispatch.Classes;
using Dispatch.Exceptions;
using Dispatch.Models;
using Dispatch.Models.User;
using Dispatch.Models.Visitor_Call;
using Dispatch.Providers;
using Dispatch.Reports.VisitorCalls;
using Dispatch.Services;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace Dispatch.ViewModels.VisitorCalls
{
    public class EmailVisitorListViewModel : Screen
    {
        private readonly AccountRepository _accountRepository;
        private readonly IEventAggregator _eventAggregator;
        private readonly IMapper _mapper;
        private readonly UserRepository _userRepository;
        private readonly VisitorCallRepository _visitorCallRepository;
        private readonly IWindowManager _windowManager;
        private EmailAddressRepository _emailAddressRepository;
        private BindableCollection<UserEmailModel> _drivers;
        private AccountNameDto _selectedAccount;
        private VisitorAccountProvider _accountProvider = new();
        /// <summary>
        /// Defaults to the current-period query; when false, GetCalls asks for today's calls
        /// instead.
        /// </summary>
        private bool _currentPeriod = true;
        /// <summary>
        /// Defaults to including the account's own addresses; when false, only selected drivers
        /// receive the list.
        /// </summary>
        private bool _sendToAccount = true;

        /// <summary>
        /// Builds the repositories but loads no account, so SelectedAccount stays null until
        /// something assigns it, and AccountSelected returns early until then.
        /// </summary>
        public EmailVisitorListViewModel(IWindowManager windowManager, IEventAggregator eventAggregator, IMapper mapper, IHttpClientFactory httpClientFactory)
        {
            _userRepository = new UserRepository(httpClientFactory);
            _visitorCallRepository = new VisitorCallRepository(httpClientFactory);
            _emailAddressRepository = new EmailAddressRepository(mapper, httpClientFactory);
            _windowManager = windowManager;
            _eventAggregator = eventAggregator;
        }

        public EmailVisitorListViewModel(int accountId, IWindowManager windowManager, IEventAggregator eventAggregator, IMapper mapper, IHttpClientFactory httpClientFactory)
        {
            _userRepository = new UserRepository(httpClientFactory);
            _visitorCallRepository = new VisitorCallRepository(httpClientFactory);
            _emailAddressRepository = new EmailAddressRepository(mapper, httpClientFactory);
            _accountRepository = new AccountRepository(mapper, httpClientFactory);
            _windowManager = windowManager;
            _eventAggregator = eventAggregator;
            _mapper = mapper;

            // The load runs on a thread-pool thread and is not awaited, so the constructor returns
            // before SelectedAccount and Drivers are filled. Any exception from the account or
            // driver lookup ends up as an error notification instead of escaping.
            Task.Run(async () =>
            {
                try
                {
                    await GetAccount(accountId);
                }
                catch (Exception e)
                {
                    NotificationHandler.ShowNotification("Unable to Load Account", e.Message, Notification.Wpf.NotificationType.Error);
                }
            });
        }

        public VisitorAccountProvider AccountProvider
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


        public bool CurrentPeriod
        {
            get => _currentPeriod;
            set
            {
                if (_currentPeriod == value)
                {
                    return;
                }

                _currentPeriod = value;

                NotifyOfPropertyChange(() => CurrentPeriod);
            }
        }

        public BindableCollection<UserEmailModel> Drivers
        {
            get => _drivers;
            set
            {
                if (Equals(_drivers, value))
                {
                    return;
                }

                _drivers = value;

                NotifyOfPropertyChange(() => Drivers);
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

        public bool SendToAccount
        {
            get => _sendToAccount;
            set
            {
                if (_sendToAccount == value)
                {
                    return;
                }

                _sendToAccount = value;

                NotifyOfPropertyChange(() => SendToAccount);
            }
        }

        /// <summary>
        /// Replaces Drivers with a new collection of working drivers for the selected account's
        /// location. With no account selected it does nothing and leaves the previous list in
        /// place.
        /// </summary>
        public async Task AccountSelected()
        {
            if (SelectedAccount is null)
            {
                return;
            }

            var drivers = await _userRepository.GetWorkingDriversEmail(SelectedAccount.LocationId);

            Drivers = new BindableCollection<UserEmailModel>(drivers);
        }

        public async Task CloseWindow()
        {
            await TryCloseAsync();
        }

        public async Task SavePdf()
        {
            // The file name is the account's property name followed by " Visitors.pdf", placed on
            // the current user's desktop.
            var path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Desktop), SelectedAccount.PropertyName + " Visitors.pdf");

            var calls = await GetCalls();
            // Null means GetCalls already showed an error notification, so stop without further
            // messages.
            if (calls is null)
            {
                return;
            }

            // An empty list still produces a valid report, so the user decides whether an empty
            // PDF is wanted.
            if (!calls.Any())
            {
                var result2 = await _windowManager.ShowDialogAsync(new ConfirmationDialogViewModel("There are no calls for this period. Still create PDF?", "Yes", "Cancel", ""));
                if (!result2.GetValueOrDefault())
                {
                    return;
                }
            }

            var report = new VisitorList(calls, SelectedAccount.PropertyName + " VISITOR LIST");
            // Item1 of the returned tuple is the success flag; when it is false the window stays
            // open and nothing is shown from here.
            var result = report.GenerateReport(path);

            if (result.Item1)
            {
                NotificationHandler.ShowNotification("Success", "Visitor list saved to desktop.", Notification.Wpf.NotificationType.Success, null, 5000);

                await TryCloseAsync();
            }
        }

        public async Task SendList()
        {
            // With SendToAccount off, the selected drivers are the only recipients, so at least
            // one must be selected before any calls are fetched.
            if (!SendToAccount)
            {
                if (!Drivers.Any(d => d.IsSelected))
                {
                    return;
                }
            }

            // A fixed name in the temp folder, so every send writes to the same path.
            var path = Path.Combine(Path.GetTempPath(), "VisitorList.pdf");

            var calls = await GetCalls();
            if (calls is null)
            {
                return;
            }
            if (!calls.Any())
            {
                var result2 = await _windowManager.ShowDialogAsync(new ConfirmationDialogViewModel("There are no calls for this period. Still send the email?", "Yes, send", "Cancel", ""));
                if (!result2.GetValueOrDefault())
                {
                    return;
                }
            }

            var report = new VisitorList(calls, SelectedAccount.PropertyName + " VISITOR LIST");
            var result = report.GenerateReport(path);

            if (result.Item1)
            {
                // CreateEmail handles its own AppException, so the window closes once it returns
                // whether or not an event was published.
                await CreateEmail(path);

                await TryCloseAsync();
            }
        }

        /// <summary>
        /// Flips one driver's selection for the view. A null argument is ignored.
        /// </summary>
        public void ToggleDriverSelected(UserEmailModel driver)
        {
            if (driver is null)
            {
                return;
            }

            driver.IsSelected = !driver.IsSelected;
        }

        /// <summary>
        /// Builds one message with the PDF attached and today's date in the body and subject, then
        /// publishes up to two SendEmail events. One goes to the account's addresses when
        /// SendToAccount is on, and one goes to the selected drivers' addresses when any are
        /// selected.
        /// </summary>
        private async Task CreateEmail(string path)
        {
            try
            {
                var locationEmails = await _emailAddressRepository.GetByAccount(SelectedAccount.AccountId);

                // Missing addresses block the send only when the account is a recipient; a
                // driver-only send continues.
                if (locationEmails is null && SendToAccount)
                {
                    NotificationHandler.ShowNotification("Missing Email Addresses", "There are no email addresses for this account.", Notification.Wpf.NotificationType.Warning, "CreateVisitorPdfNotificationArea");
                    return;
                }

                var message = new EmailMessage
                {
                    Body = @"<b>Harbor Towing Visitor List</b><br><br>
                              Attached is the visitor list for " + DateTime.Today.ToString("MM/dd/yyyy") + @"<br><br>
                              office@harbortowing.example<br>
                              555-0100",
                    Attachments = new List<string> { path },
                    Subject = "Visitor List for " + DateTime.Today.ToShortDateString()
                };

                // A null result becomes an empty address list instead of throwing.
                message.ToAddresses = new List<string>(locationEmails?.Select(e => e.Address) ?? Enumerable.Empty<string>());

                if (SendToAccount)
                {
                    var appEvent = new AppEvent
                    {
                        Action = ActionType.SendEmail,
                        EmailMessage = message,
                        Entity = Entity.VisitorList,
                        Item = SelectedAccount.PropertyName,
                    };
                    await _eventAggregator.PublishOnBackgroundThreadAsync(appEvent);
                }

                // Example: with SendToAccount on and two drivers selected, two events are
                // published. The first is tagged with the property name and uses the account's
                // addresses; the second is tagged "Driver(s)" and uses the two driver emails.
                if (Drivers.Any(d => d.IsSelected))
                {
                    message.ToAddresses = new List<string>(Drivers.Where(d => d.IsSelected).Select(d => d.Email).ToList());

                    var appEvent = new AppEvent()
                    {
                        Action = ActionType.SendEmail,
                        EmailMessage = message,
                        Entity = Entity.VisitorList,
                        Item = "Driver(s)",
                    };
                    await _eventAggregator.PublishOnBackgroundThreadAsync(appEvent);
                }
            }
            catch (AppException e)
            {
                NotificationHandler.ShowNotification("Unable to Send Email", e.Message, Notification.Wpf.NotificationType.Error, "CreateVisitorPdfNotificationArea");
            }
        }

        /// <summary>
        /// Fetches the full account, maps it down to AccountNameDto and then loads the drivers. The
        /// order matters because AccountSelected reads SelectedAccount.LocationId.
        /// </summary>
        private async Task GetAccount(int accountId)
        {
            var account = await _accountRepository.Get(accountId);

            SelectedAccount = _mapper.Map<AccountNameDto>(account);

            await AccountSelected();
        }

        /// <summary>
        /// Returns null only after an AppException, which has already been shown as a notification;
        /// other exception types reach the caller. Callers treat null as "stop" and an empty list
        /// as "ask the user".
        /// </summary>
        private async Task<List<CallDetailModel>> GetCalls()
        {
            try
            {
                if (CurrentPeriod)
                {
                    return await _visitorCallRepository.GetCallsInPeriod(SelectedAccount.AccountId);
                }
                else
                {
                    return await _visitorCallRepository.GetCallsTodayByAccount(SelectedAccount.AccountId);
                }
            }
            catch (AppException e)
            {
                NotificationHandler.ShowNotification("Unable to Load Visitor Calls", e.Message, Notification.Wpf.NotificationType.Error);
            }

            return null;
        }
    }
}
