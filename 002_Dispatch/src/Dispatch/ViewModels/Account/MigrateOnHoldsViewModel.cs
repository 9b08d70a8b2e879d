/*
 * Runs an account-level on-holds migration from a small dialog: Migrate passes the user's
 * DeleteExisting choice to AccountRepository.MigrateOnHolds and acts on the count it returns. A
 * positive count shows a success message and closes the dialog. A count of zero or less, or an
 * AppException, leaves the dialog open with a warning or an error notification.
 */
using AutoMapper;
using Caliburn.Micro;
using Dispatch.Classes;
using Dispatch.Exceptions;
using Dispatch.Services;
using Notification.Wpf;
using System.Net.Http;
using System.Threading.Tasks;
namespace Dispatch.ViewModels.Account
{
    public class MigrateOnHoldsViewModel : Screen
    {
        #region Private Fields
        private readonly AccountRepository _accountRepository;
        /// <summary>
        /// Starts as true, so a migration run without changing the option passes true.
        /// </summary>
        private bool _deleteExisting = true;
        #endregion Private Fields
        #region Public Constructors
        public MigrateOnHoldsViewModel(IHttpClientFactory httpClientFactory, IMapper mapper)
        {
            _accountRepository = new AccountRepository(mapper, httpClientFactory);
        }
        #endregion Public Constructors
        #region Public Properties
        public bool DeleteExisting
        {
            get => _deleteExisting;

            set
            {
                if (_deleteExisting == value)
                {
                    return;
                }

                _deleteExisting = value;

                NotifyOfPropertyChange(() => DeleteExisting);
            }
        }
        #endregion Public Properties
        #region Public Methods
        public async Task Cancel()
        {
            await TryCloseAsync();
        }

        public async Task Migrate()
        {
            try
            {
                var result = await _accountRepository.MigrateOnHolds(DeleteExisting);

                // A negative count takes the same path as zero: a warning is shown and the dialog
                // stays open.
                if (result > 0)
                {
                    NotificationHandler.ShowNotification(
                        "Success",
                        $"Migrated {result} on-holds.",
                        NotificationType.Success,
                        null,
                        3000);

                    await TryCloseAsync();
                }
                else
                {
                    NotificationHandler.ShowNotification(
                        "Notice",
                        "No on-holds were migrated.",
                        NotificationType.Warning,
                        null,
                        3000);
                }
            }
            catch (AppException ex)
            {
                // Only AppException is handled here; the dialog stays open, so the migration can
                // be run again.
                NotificationHandler.ShowNotification(
                    "Unable to migrate on-holds.",
                    ex.Message,
                    NotificationType.Error,
                    null,
                    3000);
            }
        }
        #endregion Public Methods
    }
}
