/*
 * Lets a user look up authorized callers by a typed term and open the matching account.
 * SearchTextChanged and KeyPressedSearchBox both query the repository through GetCallers once the
 * term has at least two characters, and replace the bound AuthorizedCallers collection with the
 * results. ShowAccount opens an AccountDetailViewModel window owned by this screen, passing on the
 * same window manager, event aggregator, mapper and HTTP client factory, and then closes the
 * search screen. The screen subscribes to the event aggregator when constructed, and
 * OnScreenClosing removes that subscription.
 */
using AutoMapper;
using Caliburn.Micro;
using Dispatch.Classes;
using Dispatch.Exceptions;
using Dispatch.Models;
using Dispatch.Services;
using System.Net.Http;
using System.Threading.Tasks;

namespace Dispatch.ViewModels.Account
{
    public class AuthorizedCallersSearchViewModel : Screen
    {
        #region private members
        /// <summary>
        /// Built in the constructor from the injected HTTP client factory rather than injected
        /// itself.
        /// </summary>
        private readonly AuthorizedCallerRepository _authorizedCallerRepository;
        private readonly IWindowManager _windowManager;
        private readonly IEventAggregator _eventAggregator;
        private readonly IMapper _mapper;
        private readonly IHttpClientFactory _httpClientFactory;
        private BindableCollection<AuthorizedCallerSearchModel> _authorizedCallers;
        private string _searchTerm;
        #endregion private members

        #region public members
        public AuthorizedCallersSearchViewModel(IWindowManager windowManager, IEventAggregator eventAggregator, IMapper mapper, IHttpClientFactory httpClientFactory)
        {
            _windowManager = windowManager;
            _eventAggregator = eventAggregator;
            _mapper = mapper;
            // Registers this instance for background-thread delivery of published events;
            // OnScreenClosing undoes this registration.
            _eventAggregator.SubscribeOnBackgroundThread(this);

            _httpClientFactory = httpClientFactory;
            _authorizedCallerRepository = new AuthorizedCallerRepository(httpClientFactory);
        }

        public BindableCollection<AuthorizedCallerSearchModel> AuthorizedCallers
        {
            get => _authorizedCallers;
            set
            {
                // Equals compares references here, so assigning a freshly built collection always
                // raises the change notification, even when its items match.
                if (Equals(_authorizedCallers, value)) return;
                _authorizedCallers = value;
                NotifyOfPropertyChange(() => AuthorizedCallers);
            }
        }
        public string SearchTerm
        {
            get { return _searchTerm; }
            set {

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
        /// Starts the search when the user presses a key in the search box
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public async Task KeyPressedSearchBox(System.Windows.Input.Key key)
        {
            // A null term makes the comparison false, so nothing is searched. With "a" the
            // previous results stay, while "ab" triggers a query.
            if (SearchTerm?.Length >= 2)
            {
                var AuthorizedCallersSearch = await GetCallers();
                AuthorizedCallers = new BindableCollection<AuthorizedCallerSearchModel>(AuthorizedCallersSearch);
            }
        }
        public void OnScreenClosing()
        {
            _eventAggregator.Unsubscribe(this);
        }
        /// <summary>
        /// Starts the search after a user enters X amount of characters
        /// </summary>
        /// <returns></returns>
        public async Task SearchTextChanged()
        {
            // A null or empty term clears the list by setting it to null. A one-character term
            // leaves the previous results in place.
            if (string.IsNullOrEmpty(SearchTerm))
            {
                AuthorizedCallers = null;
                return;
            }
            else if (SearchTerm.Length >= 2)
            {
                var authorizedCallers = await GetCallers();
                AuthorizedCallers = new BindableCollection<AuthorizedCallerSearchModel>(authorizedCallers);
            }
        }
        public async Task ShowAccount(AuthorizedCallerSearchModel authorizedCaller)
        {
            // A null selection opens nothing but still reaches the close call below.
            if (authorizedCaller is not null)
            {
                await _windowManager.ShowWindowAsync
                        (new ViewModels.Account.AccountDetailViewModel
                        (authorizedCaller.AccountId,
                         _windowManager,
                         _eventAggregator,
                         _mapper,
                         _httpClientFactory),
                         null,
                         SetOwnerToThis());
                // Close this dialog
            }
            // Runs in every case, so the search screen closes both after the detail window is
            // shown and when nothing was selected.
            TryCloseAsync();
        }

        #endregion public members

        #region private methods

        /// <summary>
        /// Only AppException is caught. Its message is shown in the
        /// AuthCallersSearchNotificationArea, and an empty list is returned, so the displayed
        /// results become empty rather than stale. Other exceptions reach the caller.
        /// </summary>
        private async Task<System.Collections.Generic.List<AuthorizedCallerSearchModel>> GetCallers()
        {
            try
            {
                return await _authorizedCallerRepository.Get(SearchTerm);
            }
            catch (AppException ex)
            {
                NotificationHandler.ShowNotification($"Unable to Load Authorized Callers", ex.Message, Notification.Wpf.NotificationType.Error, "AuthCallersSearchNotificationArea");
                return new System.Collections.Generic.List<AuthorizedCallerSearchModel>();
            }
        }

        /// <summary>
        /// Allows the load window to show in the middle of the app and prevents other open admin windows from being accessed
        /// </summary>
        /// <returns></returns>
        private dynamic SetOwnerToThis()
        {
            // Caliburn's window manager applies each property of this settings object to the new
            // window, so Owner parents the detail window to this screen's window. Owner is null
            // when the view is not a Window.
            dynamic settings = new System.Dynamic.ExpandoObject();
            // Set this screen as the owner and center it
            settings.Owner = GetView() as System.Windows.Window;

            return settings;
        }
        #endregion private methods
    }
}
