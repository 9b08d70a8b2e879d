/*
 * Edits the number of extra days on a resident handed in by the caller and saves it through the
 * resident repository. Save requires a non-blank AuthorizedCaller and writes ExtraDays onto the
 * resident. On a successful update it publishes a Resident Updated event and closes the dialog. A
 * false result or an AppException shows an error in the dialog's notification area and keeps the
 * dialog open.
 */
using Caliburn.Micro;
using Common.Classes;
using Dispatch.Classes;
using Dispatch.Exceptions;
using Dispatch.Models;
using Dispatch.Services;
using System.Net.Http;
using System.Threading.Tasks;

namespace Dispatch.ViewModels.VisitorCalls
{
    public class ExtraDaysViewModel : Screen
    {
        private readonly IEventAggregator _eventAggregator;
        /// <summary>
        /// The same object the caller passed in, so the ExtraDays assignment in Save is visible to
        /// the caller even when the update fails.
        /// </summary>
        private readonly ResidentModel _resident;
        private readonly ResidentRepository _residentRepository;
        private string _authorizedCaller;
        private int _extraDays;

        public ExtraDaysViewModel(ResidentModel resident, IEventAggregator eventAggregator, IHttpClientFactory httpClientFactory)
        {
            _resident = resident;
            _eventAggregator = eventAggregator;
            _residentRepository = new ResidentRepository(httpClientFactory);
        }

        public string AuthorizedCaller
        {
            get => _authorizedCaller;
            set
            {
                if (string.Equals(_authorizedCaller, value))
                {
                    return;
                }

                _authorizedCaller = value;

                NotifyOfPropertyChange(() => AuthorizedCaller);
            }
        }

        public int ExtraDays
        {
            get => _extraDays;
            set
            {
                if (_extraDays == value)
                {
                    return;
                }

                _extraDays = value;

                NotifyOfPropertyChange(() => ExtraDays);
            }
        }

        public async Task CloseWindow()
        {
            await TryCloseAsync();
        }

        public async Task Save()
        {
            // AuthorizedCaller is checked here but is not written to the resident. A null, empty
            // or whitespace-only value makes Save return without any message.
            if (string.IsNullOrWhiteSpace(AuthorizedCaller))
            {
                return;
            }

            _resident.ExtraDays = ExtraDays;

            try
            {
                // A false return means the repository reported a failure without throwing, hence
                // the generic "see log" message.
                if (await _residentRepository.Update(_resident))
                {
                    var appEvent = new AppEvent
                    {
                        Action = ActionType.Updated,
                        Entity = Entity.Resident
                    };
                    await _eventAggregator.PublishOnBackgroundThreadAsync(appEvent);

                    await TryCloseAsync();
                }
                else
                {
                    NotificationHandler.ShowNotification("Unable to Update Resident", "See log for details.", Notification.Wpf.NotificationType.Error, "ExtraDaysNotificationArea");
                }
            }
            catch (AppException e)
            {
                NotificationHandler.ShowNotification("Unable to Update Resident", e.Message, Notification.Wpf.NotificationType.Error, "ExtraDaysNotificationArea");
            }
        }
    }
}
