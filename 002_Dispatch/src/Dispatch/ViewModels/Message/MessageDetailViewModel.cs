/*
 * Holds a single message for display and raises a property change when a different message is
 * assigned. The constructor stores the window manager, event aggregator and client factory, and
 * builds a message repository from that factory.
 */
using Caliburn.Micro;
using Common.DTOs.Message;
using Dispatch.Services;
using System.Net.Http;

namespace Dispatch.ViewModels.Message
{
    public class MessageDetailViewModel : Screen
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IHttpClientFactory _httpClientFactory;
        private readonly MessageRepository _messageRepository;
        private readonly IWindowManager _windowManager;
        private bool _editing;
        private MessageDto _messageDto;

        public MessageDetailViewModel(IWindowManager windowManager, IEventAggregator eventAggregator, IHttpClientFactory httpClientFactory)
        {
            _windowManager = windowManager;
            _eventAggregator = eventAggregator;
            _httpClientFactory = httpClientFactory;
            _messageRepository = new MessageRepository(httpClientFactory);
        }

        public MessageDto Message
        {
            get { return _messageDto; }
            set
            {
                // Equals compares the current and new message, so assigning the same one again
                // raises no notification.
                if (Equals(_messageDto, value))
                {
                    return;
                }

                _messageDto = value;
                NotifyOfPropertyChange(() => Message);
            }
        }
    }
}
