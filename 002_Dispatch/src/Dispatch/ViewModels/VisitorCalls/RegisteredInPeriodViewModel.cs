/*
 * Shows, read-only, the calls that GetRegisteredInPeriod returns for one resident. The constructor
 * starts the load without awaiting it, so Calls is null until the repository answers. The loaded
 * calls then replace Calls and the grid selection is cleared. An AppException during the load
 * becomes an error notification, and the window offers only a close action.
 */
using Caliburn.Micro;
using Dispatch.Classes;
using Dispatch.Exceptions;
using Dispatch.Models.Visitor_Call;
using Dispatch.Services;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace Dispatch.ViewModels.VisitorCalls
{
    public class RegisteredInPeriodViewModel : Screen
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IHttpClientFactory _httpClientFactory;
        private readonly int _residentId;
        private readonly VisitorCallRepository _visitorCallRepository;

        private BindableCollection<CallDetailModel> _calls;
        private int _dataGridSelectedIndex;

        public RegisteredInPeriodViewModel(int residentId, IEventAggregator eventAggregator, IHttpClientFactory httpClientFactory)
        {
            _residentId = residentId;
            _eventAggregator = eventAggregator;
            _httpClientFactory = httpClientFactory;
            _visitorCallRepository = new VisitorCallRepository(_httpClientFactory);
            // Not awaited, so the constructor returns immediately and the load completes later on
            // its own.
            GetCalls(residentId);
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

        public int DataGridSelectedIndex
        {
            get => _dataGridSelectedIndex;
            set
            {
                if (_dataGridSelectedIndex == value)
                {
                    return;
                }

                _dataGridSelectedIndex = value;

                NotifyOfPropertyChange(() => DataGridSelectedIndex);
            }
        }

        public async Task CloseWindow()
        {
            await TryCloseAsync();
        }

        private async Task GetCalls(int residentId)
        {
            try
            {
                // This local variable shares the property's name, which is why the next line needs
                // this.Calls.
                List<CallDetailModel> Calls = await _visitorCallRepository.GetRegisteredInPeriod(residentId);
                this.Calls = new BindableCollection<CallDetailModel>(Calls);

                // -1 means no row is selected, so the grid does not start with the first call
                // highlighted.
                DataGridSelectedIndex = -1;
            }
            catch (AppException e)
            {
                NotificationHandler.ShowNotification("Unable to Load Visitor Calls", e.Message, Notification.Wpf.NotificationType.Error);
            }
        }
    }
}
