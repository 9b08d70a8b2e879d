/*
 * Lets a user search email addresses and open the account that owns a chosen one.
 * SearchTextChanged queries EmailAddressRepository once the term has at least three characters and
 * replaces the bound EmailAddresses collection with the results. ShowDetail opens an
 * AccountDetailViewModel window owned by this screen and then closes the search screen. The window
 * manager, event aggregator, mapper and HTTP client factory are kept to build the repository and
 * that detail window.
 */
using AutoMapper;
using Caliburn.Micro;
using Dispatch.Classes;
using Dispatch.Exceptions;
using Dispatch.Models.Email_Address;
using Dispatch.Services;
using System.Net.Http;
using System.Threading.Tasks;
using MaterialDesignThemes.Wpf;

namespace Dispatch.ViewModels.Account
{
    public class EmailAddressSearchViewModel : Screen
    {
        #region private members
        private readonly EmailAddressRepository _emailAddressRepository;
        private readonly IWindowManager _windowManager;
        private readonly IEventAggregator _eventAggregator;
        private readonly IMapper _mapper;
        private readonly IHttpClientFactory _httpClientFactory;
        private BindableCollection<EmailAddressWithAccountModel> _emailAddresses;
        private string _searchTerm;
        #endregion private members

        #region public members
        public EmailAddressSearchViewModel(IWindowManager windowManager, IEventAggregator eventAggregator, IMapper mapper, IHttpClientFactory httpClientFactory)
        {
            _windowManager = windowManager;
            _eventAggregator = eventAggregator;
            _mapper = mapper;
            _httpClientFactory = httpClientFactory;
            _emailAddressRepository = new EmailAddressRepository(mapper, httpClientFactory);
        }

        public BindableCollection<EmailAddressWithAccountModel> EmailAddresses
        {
            get => _emailAddresses;
            set
            {
                // This is a reference comparison, so each new collection built from a search
                // raises a change notification.
                if (Equals(_emailAddresses, value)) return;
                _emailAddresses = value;
                NotifyOfPropertyChange(() => EmailAddresses);
            }
        }
        public string SearchTerm
        {
            get => _searchTerm;
            set
            {
                if (string.Equals(_searchTerm, value)) { return; }
                _searchTerm = value;
                NotifyOfPropertyChange(() => SearchTerm);
            }
        }

        public async Task CloseWindow()
        {
            await TryCloseAsync();
        }
        /// <summary>
        /// Starts the search after a user enters X amount of characters
        /// </summary>
        /// <returns></returns>
        public async Task SearchTextChanged()
        {
            // A null or empty term clears the list. Terms of one or two characters, such as "ab",
            // return without querying and leave earlier results shown, while "abc" searches.
            if (string.IsNullOrEmpty(SearchTerm))
            {
                EmailAddresses = null; return;
            }

            if (SearchTerm.Length < 3) { return; }

            // On AppException the message is shown in the EmailSearchNotificationArea and
            // EmailAddresses is left unchanged, so results from the previous term remain. Other
            // exceptions propagate.
            try
            {
                var EmailAddresses = await _emailAddressRepository.Search(SearchTerm);
                this.EmailAddresses = new BindableCollection<EmailAddressWithAccountModel>(EmailAddresses);
            }
            catch (AppException ex)
            {
                NotificationHandler.ShowNotification("Unalbe to Load Email Addresses", ex.Message, Notification.Wpf.NotificationType.Error, "EmailSearchNotificationArea");
            }
        }
        public async Task ShowDetail(EmailAddressWithAccountModel email)
        {
            // Both the email and its account are needed, because the account id is what the detail
            // window is opened with. Otherwise nothing opens, but the screen still closes below.
            if (email != null && email.Account != null)
            {
                await _windowManager.ShowWindowAsync
                        (new ViewModels.Account.AccountDetailViewModel(email.Account.AccountId, _windowManager, _eventAggregator, _mapper,_httpClientFactory),
                         null,
                         SetOwnerToThis());
            }
            //Close this window and open the account detail view
            TryCloseAsync();
        }

        #endregion public members

        #region private methods

        /// <summary>
        /// Allows the load window to show in the middle of the app and prevents other open admin windows from being accessed
        /// </summary>
        /// <returns></returns>
        private dynamic SetOwnerToThis()
        {
            // Caliburn's window manager applies each settings property to the new window, so Owner
            // ties the detail window to this screen's window. Owner is null when the view is not a
            // Window.
            dynamic settings = new System.Dynamic.ExpandoObject();
            // Set this screen as the owner and center it
            settings.Owner = GetView() as System.Windows.Window;

            return settings;
        }
        #endregion private methods
    }
}
