/*
 * Shows the system logs fetched through SystemLogRepository and lets the user tick entries and
 * delete the ticked ones after a confirmation dialog. The constructor builds the repository and
 * starts loading without waiting for it. GetSystemLogs replaces the whole SystemLogs collection,
 * so the view rebinds. Selection lives in each SystemLogModel's IsSelected flag, and
 * DeleteBtnEnabled is recomputed from those flags after each toggle. AppException failures appear
 * as error notifications in the "SystemLogNotificationArea" region instead of being rethrown.
 */
using Caliburn.Micro;
using Dispatch.Classes;
using Dispatch.Exceptions;
using Dispatch.Models;
using Dispatch.Services;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Notification.Wpf;

namespace Dispatch.ViewModels.Admin
{
    public class SystemLogsViewModel : Screen
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IHttpClientFactory _httpClientFactory;
        private readonly IWindowManager _windowManager;
        private bool _allSelected;
        private SystemLogRepository _systemLogRepository;
        private bool _deleteBtnEnabled;
        private bool _selectAllChecked;
        private BindableCollection<SystemLogModel> _systemLogs = new BindableCollection<SystemLogModel>();

        public SystemLogsViewModel(IWindowManager windowManager, IEventAggregator eventAggregator, IHttpClientFactory httpClientFactory)
        {
            _windowManager = windowManager;
            _eventAggregator = eventAggregator;
            _httpClientFactory = httpClientFactory;

            _systemLogRepository = new SystemLogRepository(httpClientFactory);
            // LoadSystemLogs is not awaited, so the constructor returns while SystemLogs is still
            // empty and the list fills in once the fetch finishes.
            LoadSystemLogs();
        }

        /// <summary>
        /// The method is async void so the constructor can start it. Only AppException is turned
        /// into a notification here.
        /// </summary>
        private async void LoadSystemLogs()
        {
            try
            {
                await GetSystemLogs();
            }
            catch (AppException e)
            {
                NotificationHandler.ShowNotification("Unable to Load Logs", e.Message, NotificationType.Error, "SystemLogNotificationArea");
            }
        }

        // properties
        public bool DeleteBtnEnabled
        {
            get { return _deleteBtnEnabled; }
            set
            {
                // Returning early when the value is unchanged avoids raising a redundant
                // PropertyChanged.
                if (_deleteBtnEnabled == value)
                    return;
                _deleteBtnEnabled = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(DeleteBtnEnabled)));
            }
        }

        public bool SelectAllChecked
        {
            get { return _selectAllChecked; }
            set
            {
                if (_selectAllChecked == value)
                    return;
                _selectAllChecked = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(SelectAllChecked)));
            }
        }

        public BindableCollection<SystemLogModel> SystemLogs
        {
            get { return _systemLogs; }
            set
            {
                if (Equals(_systemLogs, value))
                    return;
                _systemLogs = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(SystemLogs)));
            }
        }

        // functions
        public async Task CloseWindow()
        {
            await TryCloseAsync();
        }

        /// <summary>
        /// Delete does nothing unless the dialog is confirmed. It sends the IDs of every selected
        /// log in one repository call and reloads the list only when the repository reports
        /// success.
        /// </summary>
        public async void Delete()
        {
            bool canDelete = await ConfirmDeletion();
            if (!canDelete)
                return;

            try
            {
                // For example, if three logs are shown and two are ticked, the list holds exactly
                // those two Guids.
                List<Guid> selectedSystemLogIDs = SystemLogs
                    .Where(s => s.IsSelected)
                    .Select(s => s.SystemLoggingGuid)
                    .ToList();

                bool wasDeleted = await _systemLogRepository.Delete(selectedSystemLogIDs);

                if (wasDeleted)
                {
                    // if deleted, refresh the ui with updates
                    await GetSystemLogs();

                    // After the reload, the select-all box and delete button are cleared so they
                    // stay consistent with the new list.
                    SelectAllChecked = false;
                    DeleteBtnEnabled = false;
                }
                else
                {
                    NotificationHandler.ShowNotification("Unable to Delete Log", "See log for details.", NotificationType.Error, "SystemLogNotificationArea");
                }
            }
            catch (AppException e)
            {
                NotificationHandler.ShowNotification("Unable to Delete Log", e.Message, NotificationType.Error, "SystemLogNotificationArea");
            }
        }

        public async Task GetSystemLogs()
        {
            List<SystemLogModel> systemLogs = await _systemLogRepository.Get();
            // Assigning a new collection, rather than changing the old one, raises PropertyChanged
            // for SystemLogs.
            SystemLogs = new BindableCollection<SystemLogModel>(systemLogs);
        }

        public void ToggleCheckedState(SystemLogModel systemLog)
        {
            if (systemLog == null)
                return;

            systemLog.IsSelected = !systemLog.IsSelected;
            // The button stays enabled while at least one log is ticked. For example, unticking
            // the last ticked log disables it.
            DeleteBtnEnabled = SystemLogs.Where(s => s.IsSelected).Any();
        }

        public void ToggleSelectAll()
        {
            // _allSelected flips on each call and that value is applied to every log, so the first
            // call ticks all of them and the next call clears all of them.
            _allSelected = !_allSelected;
            foreach (SystemLogModel systemLog in SystemLogs)
            {
                systemLog.IsSelected = _allSelected;
            }

            DeleteBtnEnabled = SystemLogs.Where(s => s.IsSelected).Any();
        }

        private async Task<bool> ConfirmDeletion()
        {
            dynamic settings = SetOwnerToThis();
            var confirmation = await _windowManager.ShowDialogAsync(new ConfirmationDialogViewModel("Delete selected logs?", "Delete", "Cancel", ""), null, settings);

            // A true result means the user chose "Delete".
            return (bool)confirmation;
        }

        private dynamic SetOwnerToThis()
        {
            // The window manager reads settings by property name, so Owner makes this screen's
            // window the dialog's owner. Owner is null if the view is not a Window.
            dynamic settings = new System.Dynamic.ExpandoObject();
            settings.Owner = GetView() as System.Windows.Window;
            return settings;
        }
    }
}
