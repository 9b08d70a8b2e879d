/*
 * Shows the change history of one entity record in a dialog. The constructor starts loading the
 * logs through ChangeLogRepository and sets the title. The loaded entries replace the ChangeLogs
 * collection, whose setter raises change notification for binding. Load errors are shown as
 * notifications instead of being thrown.
 */
using Caliburn.Micro;
using Common.DTOs.ChangeLog;
using Dispatch.Classes;
using Dispatch.Exceptions;
using Dispatch.Services;
using System.ComponentModel;
using System.Net.Http;
using System.Threading.Tasks;

namespace Dispatch.ViewModels.ChangeLog
{
    public class ChangeLogViewModel : Screen
    {
        private readonly ChangeLogRepository _changeLogRepository;
        private BindableCollection<ChangeLogDto> _changeLogs;
        private string _screenTitle;

        public ChangeLogViewModel(string entity, int id, IHttpClientFactory httpClientFactory)
        {
            _changeLogRepository = new ChangeLogRepository(httpClientFactory);

            // The call is not awaited, so the constructor returns and the title is set while the
            // request is still running. ChangeLogs stays null until the load finishes and its
            // setter notifies the view.
            GetLogs(entity, id);

            ScreenTitle = $"Change Log for {entity} Id {id}";
        }

        public BindableCollection<ChangeLogDto> ChangeLogs
        {
            get => _changeLogs;
            set
            {
                if (Equals(_changeLogs, value))
                {
                    return;
                }

                _changeLogs = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(ChangeLogs)));
            }
        }

        public string ScreenTitle
        {
            get => _screenTitle;
            set
            {
                if (string.Equals(_screenTitle, value, System.StringComparison.Ordinal))
                {
                    return;
                }

                _screenTitle = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(ScreenTitle)));
            }
        }

        public async Task CloseWindow()
        {
            await TryCloseAsync();
        }

        private async Task GetLogs(string entity, int id)
        {
            try
            {
                var logs = await _changeLogRepository.Get(entity, id);

                ChangeLogs = new BindableCollection<ChangeLogDto>(logs);
            }
            catch (AppException e)
            {
                // Only AppException is caught here; ChangeLogs then keeps its previous value,
                // which is null on the first load.
                NotificationHandler.ShowNotification("Unable to Load Logs", e.Message, Notification.Wpf.NotificationType.Error);
            }
        }
    }
}
