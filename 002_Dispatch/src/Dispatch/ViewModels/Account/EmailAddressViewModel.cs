/*
 * Backs a Caliburn.Micro screen that creates, edits or deletes one email address for an account
 * through its own EmailAddressRepository. The constructor sets the mode: the account overload
 * starts a blank model tied to that account, while the id overload starts loading the stored
 * record and sets _editing, which enables deletion and routes Save to an update. A successful
 * create, update or delete publishes an AppEvent and then closes the screen. A failure leaves the
 * screen open and shows an error notification.
 */
using AutoMapper;
using Caliburn.Micro;
using Common.Classes;
using Dispatch.Classes;
using Dispatch.Exceptions;
using Dispatch.Models;
using Dispatch.Services;
using Dispatch.Validation;
using Notification.Wpf;
using System.Net.Http;
using System.Threading.Tasks;
namespace Dispatch.ViewModels.Account
{
    public class EmailAddressViewModel : Screen
    {
        #region Private Fields
        /// <summary>
        /// Set only by the id constructor; when true, Save updates instead of creating and deletion
        /// is allowed.
        /// </summary>
        private readonly bool _editing;
        private readonly EmailAddressRepository _emailAddressRepository;
        private readonly IEventAggregator _eventAggregator;
        private readonly IHttpClientFactory _httpClientFactory;
        private readonly IMapper _mapper;
        private readonly IWindowManager _windowManager;
        private EmailAddressModel _emailAddress;
        private string _screenTitle;
        #endregion Private Fields
        #region Public Constructors
        public EmailAddressViewModel(AccountDetailModel account, IWindowManager windowManager, IEventAggregator eventAggregator, IMapper mapper, IHttpClientFactory httpClientFactory)
        {
            _windowManager = windowManager;
            _eventAggregator = eventAggregator;
            _mapper = mapper;
            _httpClientFactory = httpClientFactory;
            _emailAddressRepository = new EmailAddressRepository(_mapper, _httpClientFactory);
            // Only the account id is filled in; the rest of the model is left for the user to
            // complete before Save.
            EmailAddress = new EmailAddressModel { AccountId = account.AccountId };
            ScreenTitle = $" New Email Address";
        }
        public EmailAddressViewModel(int id, IWindowManager windowManager, IEventAggregator eventAggregator, IMapper mapper, IHttpClientFactory httpClientFactory)
        {
            _windowManager = windowManager;
            _eventAggregator = eventAggregator;
            _mapper = mapper;
            _httpClientFactory = httpClientFactory;
            _emailAddressRepository = new EmailAddressRepository(_mapper, _httpClientFactory);
            // GetEmailAddress is async void, so the constructor goes on before the load finishes;
            // EmailAddress stays null until Get returns and the setter raises the change
            // notification for the view.
            GetEmailAddress(id);
            ScreenTitle = $"Editing Email Address {id}";
            _editing = true;
        }
        #endregion Public Constructors
        #region Public Properties
        /// <summary>
        /// By Caliburn.Micro convention this guard enables the DeleteEmailAddress action, so delete
        /// is offered only on screens opened with an id.
        /// </summary>
        public bool CanDeleteEmailAddress => _editing;
        public EmailAddressModel EmailAddress
        {
            get => _emailAddress;

            set
            {
                // Assigning the same or an equal model raises no change notification.
                if (Equals(_emailAddress, value))
                {
                    return;
                }

                _emailAddress = value;

                NotifyOfPropertyChange(() => EmailAddress);
            }
        }
        public string ScreenTitle
        {
            get => _screenTitle;
            set
            {
                if (string.Equals(_screenTitle, value))
                {
                    return;
                }

                _screenTitle = value;

                NotifyOfPropertyChange(() => ScreenTitle);
            }
        }
        #endregion Public Properties
        #region Public Methods
        public async Task CloseWindow()
        {
            await TryCloseAsync();
        }

        public async Task DeleteEmailAddress()
        {
            var dataContext = new ConfirmationDialogViewModel(
                "Delete this email address?",
                "Delete",
                "Cancel");

            var result = await _windowManager.ShowDialogAsync(dataContext);
            // Both false and null (dialog dismissed without a choice) stop here before any request
            // is sent.
            if (result != true) return;

            try
            {
                var success = await _emailAddressRepository.Delete(EmailAddress.EmailAddressId);

                if (success)
                {
                    // The event is published before the screen closes; it carries ActionType.Save
                    // for a delete as well.
                    await NotifyOfUpdate();
                    await TryCloseAsync();
                    return;
                }

                // Reached when the repository returns false without throwing; the screen stays
                // open.
                ShowNotification("Error", "Unable to delete email address.", NotificationType.Error);
            }
            catch (AppException ex)
            {
                ShowNotification("Error", ex.Message, NotificationType.Error);
            }
        }

        /// <summary>
        /// ValidationHelper reports any failures itself, and a false result stops here; the choice
        /// between update and create depends only on which constructor built the screen.
        /// </summary>
        public async Task Save()
        {
            var validData = await ValidationHelper.Validate(
                _windowManager,
                new EmailAddressValidator(),
                EmailAddress);

            if (!validData) return;

            if (_editing)
            {
                await UpdateEmailAddress();
            }
            else
            {
                await CreateEmailAddress();
            }
        }
        #endregion Public Methods

        #region Private Methods
        private async Task CreateEmailAddress()
        {
            // Repeats the validation that Save already ran before sending the create request.
            var validData = await ValidationHelper.Validate(
                _windowManager,
                new EmailAddressValidator(),
                EmailAddress);

            if (!validData) return;

            try
            {
                var id = await _emailAddressRepository.Create(EmailAddress);

                // The repository returns the new record's id; zero or below counts as a failed
                // create.
                if (id > 0)
                {
                    await NotifyOfUpdate();
                    await TryCloseAsync();
                    return;
                }

                ShowNotification("Error", "Unable to create email address.", NotificationType.Error);
            }
            catch (AppException ex)
            {
                ShowNotification("Error", ex.Message, NotificationType.Error);
            }
        }

        /// <summary>
        /// Only AppException is caught; because the method is async void, any other exception from
        /// Get is raised on the synchronization context rather than passed back to the constructor.
        /// </summary>
        private async void GetEmailAddress(int id)
        {
            try
            {
                EmailAddress = await _emailAddressRepository.Get(id);
            }
            catch (AppException ex)
            {
                // Passes a null area name, unlike ShowNotification, which targets
                // EmailNotificationArea.
                NotificationHandler.ShowNotification("Unable to Load Email Address", ex.Message, NotificationType.Error, null, -1);
            }
        }

        private async Task NotifyOfUpdate()
        {
            var appEvent = new AppEvent
            {
                Action = ActionType.Save,
                Entity = Entity.EmailAddress
            };

            // Subscribers are called from a background thread, so handlers that touch the UI have
            // to marshal back to it.
            await _eventAggregator.PublishOnBackgroundThreadAsync(appEvent);
        }

        private void ShowNotification(string title, string message, NotificationType error)
        {
            // Every message from this screen goes to the view's EmailNotificationArea as an error
            // notification.
            NotificationHandler.ShowNotification(
                                            title,
                                            message,
                                            NotificationType.Error,
                                            "EmailNotificationArea", -1);
        }

        private async Task UpdateEmailAddress()
        {
            var validData = await ValidationHelper.Validate(
                _windowManager,
                new EmailAddressValidator(),
                EmailAddress);

            if (!validData) return;

            try
            {
                // A false result is a failure the repository did not raise as an exception, so the
                // message points the user to the log.
                var success = await _emailAddressRepository.Update(EmailAddress);

                if (success)
                {
                    await NotifyOfUpdate();
                    await TryCloseAsync();
                    return;
                }

                ShowNotification("Unable to Update Email Address", "See log for details.", NotificationType.Error);
            }
            catch (AppException ex)
            {
                ShowNotification("Unable to Update Email Address", ex.Message, NotificationType.Error);
            }
        }
        #endregion Private Methods
    }
}
