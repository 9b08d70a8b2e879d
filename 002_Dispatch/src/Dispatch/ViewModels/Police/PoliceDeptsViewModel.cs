/*
 * Lists police department names and keeps the list current through the event aggregator. The
 * constructor subscribes this screen on a background thread and starts the first load. HandleAsync
 * reloads only when a police department update event arrives. NewDepartment and ShowDetail open
 * detail dialogs owned by this screen's window and pass on the same window manager, aggregator and
 * client factory. OnScreenClosing removes the subscription.
 */
using System;
using System.ComponentModel;
using System.Threading;
using System.Threading.Tasks;
using Caliburn.Micro;
using System.Net.Http;
using Common.Classes;
using Common.DTOs.Police;
using Dispatch.Classes;
using Dispatch.Exceptions;
using Dispatch.Models;
using Dispatch.Services;
using Notification.Wpf;

namespace Dispatch.ViewModels.Police
{
    public class PoliceDeptsViewModel : Screen, IHandle<AppEvent>
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IHttpClientFactory _httpClientFactory;
        private readonly PoliceDepartmentRepository _policeDepartmentRepository;
        private readonly IWindowManager _windowManager;
        private BindableCollection<PoliceDepartmentNameDto> _policeDepts;

        public PoliceDeptsViewModel(IWindowManager windowManager, IEventAggregator eventAggregator, IHttpClientFactory httpClientFactory)
        {
            _windowManager = windowManager;
            _eventAggregator = eventAggregator;
            // Handlers run on a background thread, and the subscription lasts until
            // OnScreenClosing calls Unsubscribe.
            _eventAggregator.SubscribeOnBackgroundThread(this);
            _httpClientFactory = httpClientFactory;
            _policeDepartmentRepository = new PoliceDepartmentRepository(httpClientFactory);
            // The load is not awaited, so PoliceDepts is null until GetAll returns.
            GetPoliceDepts();
        }

        public BindableCollection<PoliceDepartmentNameDto> PoliceDepts
        {
            get => _policeDepts;
            set
            {
                if (Equals(_policeDepts, value))
                    return;
                _policeDepts = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(PoliceDepts)));
            }
        }

        public async Task CloseWindow()
        {
            await TryCloseAsync();
        }

        public async Task HandleAsync(AppEvent message, CancellationToken cancellationToken)
        {
            // Every other entity or action type is ignored. Only an Updated police department
            // event triggers a full reload.
            if (message.Entity == Entity.PoliceDept && message.Action == ActionType.Updated)
                await GetPoliceDepts();
        }

        public async Task NewDepartment()
        {
            // This uses the constructor without a department id, which opens the detail screen for
            // a new department.
            var vm = new PoliceDeptDetailViewModel(_windowManager, _eventAggregator, _httpClientFactory);
            await _windowManager.ShowDialogAsync(vm, null, SetOwnerToThis());
        }

        public void OnScreenClosing()
        {
            _eventAggregator.Unsubscribe(this);
        }

        public async Task ShowDetail(PoliceDepartmentNameDto policeDept)
        {
            if (policeDept == null) return;

            // Passing DeptId opens the detail screen for this existing department.
            var vm = new PoliceDeptDetailViewModel(policeDept.DeptId, _windowManager, _eventAggregator,
                _httpClientFactory);
            await _windowManager.ShowDialogAsync(vm, null, SetOwnerToThis());
        }

        private async Task GetPoliceDepts()
        {
            try
            {
                var policeDepts = await _policeDepartmentRepository.GetAll();
                PoliceDepts = new BindableCollection<PoliceDepartmentNameDto>(policeDepts);
            }
            catch (AppException ex)
            {
                NotificationHandler.ShowNotification("Unable to Load Police Departments", ex.Message,
                    NotificationType.Error, null);
            }
        }

        private dynamic SetOwnerToThis()
        {
            // The ExpandoObject serves as the dialog settings object. Owner is this screen's view
            // cast to Window, and it becomes null if the view is not a Window.
            dynamic settings = new System.Dynamic.ExpandoObject();
            settings.Owner = this.GetView() as System.Windows.Window;
            return settings;
        }
    }
}
