/*
 * Lists the authorized callers of one account in a popup so the user can pick one, and shows the
 * account password when one is given. The constructor starts loading the list from a repository.
 * The popup closes with a true result after a valid pick and false on a plain close, and the pick
 * stays in SelectedCaller.
 */
using Caliburn.Micro;
using Common.DTOs.Account;
using Dispatch.Services;
using System.Net.Http;
using System.Threading.Tasks;

namespace Dispatch.ViewModels.TowRequest
{
    public  class AuthCallerPopupViewModel : Screen
    {
        #region Constructor

        private readonly AuthorizedCallerRepository _authorizedCallerRepository;
        private readonly IEventAggregator _eventAggregator;
        private BindableCollection<AuthorizedCallerDTO> _authorizedCallers;
        private string _passwordText;
        private AuthorizedCallerDTO _selectedCaller;

        public AuthCallerPopupViewModel(int accountId, string password, IEventAggregator eventAggregator,
            IHttpClientFactory httpClientFactory)
        {
            _eventAggregator = eventAggregator;
            PasswordText = password;

            _authorizedCallerRepository = new AuthorizedCallerRepository(httpClientFactory);

            // Not awaited, so AuthorizedCallers stays null until the results arrive.
            GetAuthCallers(accountId);
        }

        #endregion

        #region Bindings

        public BindableCollection<AuthorizedCallerDTO> AuthorizedCallers
        {
            get => _authorizedCallers;
            set
            {
                if (Equals(_authorizedCallers, value)) return;
                _authorizedCallers = value;
                NotifyOfPropertyChange(() => AuthorizedCallers);
            }
        }

        /// <summary>
        /// Derived from PasswordText, so the panel is hidden for a null, empty or whitespace
        /// password.
        /// </summary>
        public bool PasswordPanelVisible => !string.IsNullOrWhiteSpace(PasswordText);

        public string PasswordText
        {
            get => _passwordText;
            set
            {
                if (string.Equals(_passwordText, value)) return;
                _passwordText = value;
                // PasswordPanelVisible has no setter of its own, so this setter must raise its
                // change notice as well.
                NotifyOfPropertyChange(() => PasswordPanelVisible);
                NotifyOfPropertyChange(() => PasswordText);
            }
        }

        public AuthorizedCallerDTO SelectedCaller
        {
            get => _selectedCaller;
            set
            {
                if (Equals(_selectedCaller, value)) return;
                _selectedCaller = value;
                NotifyOfPropertyChange(() => SelectedCaller);
            }
        }

        #endregion

        #region Actions

        public async Task CloseWindow()
        {
            // False marks the popup as closed without a choice.
            await TryCloseAsync(false);
        }

        public async Task SelectCaller()
        {
            // With nothing selected, the popup stays open.
            if (SelectedCaller == null) return;

            // True signals that SelectedCaller holds the choice.
            await TryCloseAsync(true);
        }

        #endregion

        #region Methods

        private async Task GetAuthCallers(int accountId)
        {
            var results = await _authorizedCallerRepository.GetByAccount(accountId);
            AuthorizedCallers = new BindableCollection<AuthorizedCallerDTO>(results);
        }

        #endregion
    }
}
