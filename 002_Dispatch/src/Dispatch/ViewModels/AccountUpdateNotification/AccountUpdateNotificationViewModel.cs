/*
 * Lists account update notifications and lets the user delete one or open the detail window for
 * its account. The list is loaded from the constructor. After a successful delete, the whole list
 * is fetched again instead of removing the item locally. The window manager, event aggregator,
 * mapper and factory are held mainly so they can be passed on to AccountDetailViewModel. An
 * AppException while loading or deleting is caught without any message, so the list keeps what it
 * last showed.
 */
using AutoMapper;
using Caliburn.Micro;
using Common.DTOs.AccountUpdateNotification;
using Dispatch.Exceptions;
using Dispatch.Services;
using Dispatch.ViewModels.Account;
using System.Diagnostics.CodeAnalysis;
using System.Net.Http;
using System.Threading.Tasks;

namespace Dispatch.ViewModels.AccountUpdateNotification
{
    [ExcludeFromCodeCoverage]
    [SuppressMessage(category: "ReSharper", checkId: "ClassNeverInstantiated.Global")]
    public class AccountUpdateNotificationViewModel : Screen
    {
        private readonly AccountUpdateNotificationRepository _accountUpdateNotificationRepository;
        private readonly IEventAggregator _eventAggregator;
        /// <summary>
        /// The factory is kept only to hand it on to AccountDetailViewModel; this class's own
        /// repository is built from it once, in the constructor.
        /// </summary>
        private readonly IHttpClientFactory _httpClientFactory;
        private readonly IMapper _mapper;
        private readonly IWindowManager _windowManager;

        public AccountUpdateNotificationViewModel(
            IEventAggregator eventAggregator,
            IWindowManager windowManager,
            IMapper mapper,
            IHttpClientFactory httpClientFactory)
        {
            _eventAggregator = eventAggregator;
            _windowManager = windowManager;
            _mapper = mapper;
            _httpClientFactory = httpClientFactory;
            _accountUpdateNotificationRepository = new AccountUpdateNotificationRepository(httpClientFactory);

            // The initial load is started without being awaited, so Notifications stays null until
            // the first fetch returns.
            GetAccountUpdateNotifications();
        }

        public BindableCollection<AccountUpdateNotificationDto> Notifications
        {
            get => _notifications;
            set
            {
                if (Equals(_notifications, value))
                {
                    return;
                }

                _notifications = value;
                NotifyOfPropertyChange(() => Notifications);
            }
        }

        #region Commands

        public async Task CloseWindow()
        {
            await TryCloseAsync();
        }

        /// <summary>
        /// A null argument returns without calling the repository.
        /// </summary>
        public async Task Delete(AccountUpdateNotificationDto accountUpdateNotification)
        {
            if (accountUpdateNotification == null)
            {
                return;
            }

            try
            {
                var result = await _accountUpdateNotificationRepository.Delete(
                    accountUpdateNotification.AccountUpdateNotificationId);
                // The list is reloaded only when the repository reports true; a false result
                // leaves the list unchanged.
                if (result)
                {
                    await GetAccountUpdateNotifications();
                }
            }
            catch (AppException)
            {
            }
        }

        public async Task ShowAccountDetail(AccountUpdateNotificationDto accountUpdateNotification)
        {
            if (accountUpdateNotification == null)
            {
                return;
            }

            // The detail window is opened for the account referenced by the notification's
            // AccountUpdate, and it receives the same shared services this screen holds.
            var viewModel = new AccountDetailViewModel(
                accountUpdateNotification.AccountUpdate.AccountId,
                _windowManager,
                _eventAggregator,
                _mapper,
                _httpClientFactory);
            // ShowWindowAsync opens the detail window non-modally, with this screen's window
            // passed as its owner through the settings object.
            await _windowManager.ShowWindowAsync(viewModel, null, SetOwnerToThis());
        }

        #endregion

        #region Private Methods

        private async Task GetAccountUpdateNotifications()
        {
            try
            {
                var notifications = await _accountUpdateNotificationRepository.GetAll();

                Notifications = new BindableCollection<AccountUpdateNotificationDto>(notifications);
            }
            catch (AppException)
            {
            }
        }

        /// <summary>
        /// The settings are built as an ExpandoObject with an Owner property. If the view is not a
        /// Window, the "as" cast gives null, and Owner is set to null.
        /// </summary>
        private dynamic SetOwnerToThis()
        {
            dynamic settings = new System.Dynamic.ExpandoObject();
            settings.Owner = GetView() as System.Windows.Window;

            return settings;
        }

        private BindableCollection<AccountUpdateNotificationDto> _notifications;

        #endregion
    }
}
