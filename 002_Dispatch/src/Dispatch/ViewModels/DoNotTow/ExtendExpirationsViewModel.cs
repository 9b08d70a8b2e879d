/*
 * Lets a user push out the expiration date of every do-not-tow on one account. The constructor
 * seeds an extension DTO with the account ID and today's date, and the bound view edits that DTO
 * through Extension. Extend sends the DTO to the repository and branches on the returned count. A
 * positive count shows a success toast and publishes a DoNotTow Modified event; zero or less shows
 * a warning, and both cases close the dialog. An AppException shows an error in the dialog's own
 * notification area and leaves the dialog open, so the user can retry.
 */
using Caliburn.Micro;
using Common.Classes;
using Common.DTOs.DoNotTow;
using Dispatch.Classes;
using Dispatch.Exceptions;
using Dispatch.Models;
using Dispatch.Services;
using System.Threading.Tasks;
using Notification.Wpf;

namespace Dispatch.ViewModels.DoNotTow
{
    /// <summary>
    /// Dialog to extend the expiration dates of the do-not-tows attached to an account
    /// </summary>
    public class ExtendExpirationsViewModel : Screen
    {
        #region Fields
        private readonly DoNotTowRepository _doNotTowRepository;
        private readonly IEventAggregator _eventAggregator;
        private readonly IWindowManager _windowManager;
        private DoNotTowExtendExpirationsDto _extension;
        #endregion Fields

        #region Constructors
        /// <summary>
        /// Extend expirations constructor, prepopulates <c>AccountId</c>.
        /// </summary>
        /// <param name="accountId">ID of account to extend do-not-tows for</param>
        /// <param name="windowManager">Caliburn.Micro window manager</param>
        /// <param name="eventAggregator">Caliburn.Micro event aggregator</param>
        /// <param name="httpClientFactory">Factory for the repository's HTTP clients</param>
        public ExtendExpirationsViewModel(
            int accountId,
            IWindowManager windowManager,
            IEventAggregator eventAggregator,
            System.Net.Http.IHttpClientFactory httpClientFactory)
        {
            _windowManager = windowManager;
            _eventAggregator = eventAggregator;
            // Each dialog builds its own repository over the supplied HTTP client factory, so no
            // repository state is shared between dialogs.
            _doNotTowRepository = new DoNotTowRepository(httpClientFactory);

            // DateTime.Today carries no time part, so a dialog opened at 14:30 starts with
            // ExtendedDate at 00:00 of that day.
            Extension = new DoNotTowExtendExpirationsDto
            {
                AccountId = accountId,
                ExtendedDate = System.DateTime.Today
            };
        }
        #endregion Constructors
        #region Properties
        /// <summary>
        /// Currently viewed extension object
        /// </summary>
        public DoNotTowExtendExpirationsDto Extension
        {
            get => _extension;
            set
            {
                // Assigning the object already held returns early and raises no PropertyChanged.
                if (Equals(_extension, value)) return;
                _extension = value;
                NotifyOfPropertyChange(() => Extension);
            }
        }
        #endregion Properties
        #region Methods

        /// <summary>
        /// Cancels the extension action.
        /// </summary>
        public async Task Cancel()
        {
            await TryCloseAsync();
        }

        /// <summary>
        /// Extends all expiration dates if the data is valid.
        /// </summary>
        public async Task Extend()
        {
            try
            {
                // i is the count the repository reports as extended, and it alone decides which
                // notification follows.
                int i = await _doNotTowRepository.ExtendExpirationDates(Extension);

                if(i > 0)
                {
                    NotificationHandler.ShowNotification(
                        title: "Success",
                        message: $"{i} do-not-tows extended.",
                        type: NotificationType.Success);

                    // The event is published only when at least one record changed, so listeners
                    // that reload do-not-tows are not triggered by a no-op extension.
                    await _eventAggregator.PublishOnBackgroundThreadAsync(new AppEvent
                    {
                        Entity = Entity.DoNotTow,
                        Action = ActionType.Modified
                    });
                }
                else
                {
                    NotificationHandler.ShowNotification(
                        title: "No Change",
                        message: $"No do-not-tows were extended.",
                        type: NotificationType.Warning);
                }

                // This is reached after both success and no-change, but not after an AppException,
                // which skips it.
                await TryCloseAsync();
            }
            catch (AppException x)
            {
                // The fourth argument targets a named notification area inside this dialog rather
                // than the default one, and -1 is passed through as NotificationHandler defines
                // it.
                NotificationHandler.ShowNotification(
                    "Unable to Extend Expiration Dates",
                    x.Message,
                    NotificationType.Error,
                    "ExtendExpirationsNotificationArea",
                    -1);
            }
        }
        #endregion Methods
    }
}
