/*
 * Lists the recurring tasks for the locations in AppState.SelectedLocations and opens detail
 * dialogs for them. The list loads once from the constructor, and again whenever an AppEvent
 * arrives with Entity.RecurringTask and ActionType.Refresh, so changes published through the event
 * aggregator reach this list. Dialogs are owned by this screen's window, and OnScreenClosing ends
 * the event subscription.
 */
using Caliburn.Micro;
using Common.Classes;
using Dispatch.Classes;
using Dispatch.Exceptions;
using Dispatch.Models;
using Dispatch.Models.RecurringTasks;
using Dispatch.Services;
using Dispatch.Static;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Dispatch.ViewModels.RecurringTask
{
    public class RecurringTasksViewModel : Screen, IHandle<AppEvent>
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IHttpClientFactory _httpClientFactory;
        private readonly RecurringTaskRepository _recurringTaskRepository;
        private readonly IWindowManager _windowManager;
        private BindableCollection<RecurringTaskModel> _tasks;

        public RecurringTasksViewModel(IWindowManager windowManager, IEventAggregator eventAggregator, IHttpClientFactory httpClientFactory)
        {
            _windowManager = windowManager;
            _eventAggregator = eventAggregator;
            // Subscribing on a background thread means HandleAsync, and the reload it starts, run
            // off the UI thread.
            _eventAggregator.SubscribeOnBackgroundThread(this);
            _httpClientFactory = httpClientFactory;
            _recurringTaskRepository = new RecurringTaskRepository(httpClientFactory);
            // The load is started without being awaited, so Tasks stays null until the repository
            // call finishes.
            GetRecurringTasks();
        }

        public BindableCollection<RecurringTaskModel> Tasks
        {
            get => _tasks;
            set
            {
                // This check skips only a reassignment of the same collection instance; each
                // reload builds a new collection, so it always raises the change notification.
                if (Equals(_tasks, value))
                {
                    return;
                }

                _tasks = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(Tasks)));
            }
        }

        public async Task CloseWindow()
        {
            await TryCloseAsync();
        }

        public async Task HandleAsync(AppEvent message, CancellationToken cancellationToken)
        {
            if (message.Entity == Entity.RecurringTask && message.Action == ActionType.Refresh)
            {
                await GetRecurringTasks();
            }
        }

        public async Task NewTask()
        {
            await _windowManager.ShowDialogAsync(new RecurringTaskDetailViewModel(_windowManager,
                _eventAggregator, _httpClientFactory), null,
                SetOwnerToThis());
        }

        public void OnScreenClosing()
        {
            _eventAggregator.Unsubscribe(this);
        }

        public async Task ShowDetail(RecurringTaskModel task)
        {
            // A null selection opens no dialog.
            if (task is not null)
            {
                await _windowManager.ShowDialogAsync(
                    new RecurringTaskDetailViewModel(task.TaskId, _windowManager, _eventAggregator,
                        _httpClientFactory), null, SetOwnerToThis());
            }
            
        }

        private async Task GetRecurringTasks()
        {
            try
            {
                List<RecurringTaskModel> recurringTaskModels = await _recurringTaskRepository.Get(AppState.SelectedLocations);
                Tasks = new BindableCollection<RecurringTaskModel>(recurringTaskModels);
            }
            catch (AppException)
            {
                // Only AppException is handled here; on that failure Tasks keeps its previous
                // contents, while other exception types propagate to the caller.
                NotificationHandler.ShowNotification("Unable to Load Recurring Tasks", "See log for details.",
                    Notification.Wpf.NotificationType.Error);
            }
        }

        /// <summary>
        /// Builds dialog settings whose Owner is this screen's window, so the dialog is tied to it;
        /// if the view is not a Window, Owner is null.
        /// </summary>
        private dynamic SetOwnerToThis()
        {
            dynamic expando = new System.Dynamic.ExpandoObject();
            expando.Owner = GetView() as System.Windows.Window;
            return expando;
        }
    }
}
