/*
 * Shows the change log for one account update. The constructor takes the update id and starts
 * fetching its log entries from the repository, then exposes them as the Changes collection. An
 * AppException during the fetch is reported through a notification, and the list is not filled.
 */
using Caliburn.Micro;
using Common.DTOs.AccountUpdateLog;
using Dispatch.Classes;
using Dispatch.Exceptions;
using Dispatch.Services;
using System.Diagnostics.CodeAnalysis;
using System.Net.Http;
using System.Threading.Tasks;

namespace Dispatch.ViewModels.AccountUpdateLog
{
    [ExcludeFromCodeCoverage]
    [SuppressMessage(category: "ReSharper", checkId: "ClassNeverInstantiated.Global")]
    public class AccountUpdateLogsViewModel : Screen
    {
        private readonly AccountUpdateLogRepository _accountUpdateLogRepository;

        public AccountUpdateLogsViewModel(
            int accountUpdateId,
            IHttpClientFactory httpClientFactory)
        {
            _accountUpdateLogRepository = new AccountUpdateLogRepository(httpClientFactory);

            // The fetch is started without being awaited, so Changes stays null until the
            // repository call completes.
            GetAccountUpdateLogs(accountUpdateId);
        }

        public BindableCollection<AccountUpdateLogDto> Changes
        {
            get => _changes;
            set
            {
                if (Equals(_changes, value))
                {
                    return;
                }

                _changes = value;
                NotifyOfPropertyChange(() => Changes);
            }
        }
        
        #region Commands

        public async Task CloseWindow()
        {
            await TryCloseAsync();
        }

        #endregion
        
        #region Private Methods

        /// <summary>
        /// The collection is replaced as a whole when the fetch succeeds. On AppException, Changes
        /// keeps its previous value, which is null when the failure happens on the first load.
        /// </summary>
        private async Task GetAccountUpdateLogs(int accountUpdateId)
        {
            try
            {
                var accountUpdateLogs = await _accountUpdateLogRepository.GetByAccountUpdate(accountUpdateId);

                Changes = new BindableCollection<AccountUpdateLogDto>(accountUpdateLogs);
            }
            catch (AppException e)
            {
                NotificationHandler.ShowNotification(title: "Unable to retrieve logs", message: e.Message);
            }
        }

        #endregion

        private BindableCollection<AccountUpdateLogDto> _changes;
    }
}
