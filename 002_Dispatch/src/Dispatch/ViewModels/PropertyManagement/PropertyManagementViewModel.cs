/*
 * Lists property-management names for the user's selected locations and opens windows to view,
 * create or merge entries. The constructor subscribes to the event aggregator on a background
 * thread. In audit mode it also starts loading the full list and hides the new-entry button. Both
 * loading paths, ShowAll and SearchManagment, query the repository with AppState.SelectedLocations
 * and replace the whole PropertyManagement collection instead of editing it. AppEvent messages
 * trigger these reloads, and the subscription ends only when OnScreenClosing runs.
 */
using Caliburn.Micro;
using System;
using System.ComponentModel;
using System.Dynamic;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using Dispatch.Models;
using Dispatch.Static;
using Dispatch.Classes;
using Common.Classes;
using Dispatch.Services;

namespace Dispatch.ViewModels.PropertyManagement
{
    public class PropertyManagementViewModel : Caliburn.Micro.Screen, IHandle<AppEvent>
    {
        private readonly IWindowManager _windowManager;
        private readonly bool _audit;
        private readonly IEventAggregator _eventAggregator;
        private readonly IHttpClientFactory _httpClientFactory;
        private readonly PropertyManagementRepository _propertyManagementRepository;
        private BindableCollection<PropertyManagementNameModel> _propertyManagement;
        private string _searchTerm;
        private bool _newMgmtButtonVisible = true;

        public PropertyManagementViewModel(IWindowManager windowManager, IEventAggregator eventAggregator, IHttpClientFactory httpClientFactory, bool audit = false)
        {
            _windowManager = windowManager;
            _eventAggregator = eventAggregator;
            // HandleAsync is called on a background thread, so searches triggered by events run
            // off the UI thread.
            _eventAggregator.SubscribeOnBackgroundThread(this);
            _httpClientFactory = httpClientFactory;
            _audit = audit;

            _propertyManagementRepository = new PropertyManagementRepository(httpClientFactory);

	        if (audit)
            {
                // The returned task is not awaited, so the constructor returns before the list
                // arrives.
                ShowAll();
                NewMgmtButtonVisible = false;
            }
        }

        public BindableCollection<PropertyManagementNameModel> PropertyManagement
        {
            get => _propertyManagement;
            set
            {
                // Assigning the same instance raises no notification; each reload builds a new
                // collection, so the view is always notified.
                if (Equals(_propertyManagement, value))
                    return;
                _propertyManagement = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(PropertyManagement)));
            }
        }
        
        

        public string SearchTerm
        {
            get => _searchTerm;
            set
            {
                if (string.Equals(_searchTerm, value, StringComparison.Ordinal))
                    return;
                _searchTerm = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(SearchTerm)));
            }
        }

        public bool NewMgmtButtonVisible
        {
            get => _newMgmtButtonVisible;
            set
            {
                if (_newMgmtButtonVisible == value)
                    return;
                _newMgmtButtonVisible = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(NewMgmtButtonVisible)));
            }
        }
        /// <summary>
        /// Visible only when the current user's LocationId is 3; with no current user the
        /// comparison is false.
        /// </summary>
        public bool ShowAllButtonVisible => AppState.CurrentUser?.LocationId == 3;

        public async Task CloseWindow()
        {
            await TryCloseAsync();
        }

        public async Task HandleAsync(AppEvent message, CancellationToken cancellationToken)
        {
            // A filter refresh goes through SearchTextChanged, so its rules apply: an empty term
            // loads everything and a term of three or more characters searches.
            if (message.Entity == Entity.ManagementCompanyFilter && message.Action == ActionType.Refresh)
            {
                await SearchTextChanged();
            }

            if (message.Entity == Entity.PropertyManagement)
            {
                switch (message.Action)
                {
                    // Delete and Change re-run the search with the term already in SearchTerm.
                    case ActionType.Delete:
                    case ActionType.Change:
                        await SearchManagment();
                        break;
                    case ActionType.Search:
                    // The message's Filter replaces the current term before searching, and its
                    // setter updates the bound search box.
                    case ActionType.LoadNew:
                        SearchTerm = message.Filter;
                        await SearchManagment();
                        break;
                    case ActionType.ShowAll:
                        await ShowAll();
                        break;
                }
            }
        }

        public async Task Merge()
        {
            if (PropertyManagement == null)
                return;

            var selectedItems = PropertyManagement.Where(p => p.IsSelected).ToList();

            // Merging needs at least two ticked rows; with zero or one nothing opens. The dialog
            // is modal and owned by this view.
            if (selectedItems.Count >= 2)
            {
                await _windowManager.ShowDialogAsync(new PropertyMgmtMergeViewModel(selectedItems, _windowManager,
                    _eventAggregator, _httpClientFactory), null, SetOwnerToThis());
            }
        }

        public async Task NewPropertyManagement()
        {
            await _windowManager.ShowWindowAsync(new PropertyManagementDetailViewModel(_windowManager, _eventAggregator, _httpClientFactory), null, SetOwnerToThis());
        }

        /// <summary>
        /// Unsubscribing happens only here; until it runs, the aggregator keeps delivering events
        /// to this instance.
        /// </summary>
        public void OnScreenClosing()
        {
            _eventAggregator.Unsubscribe(this);
        }

        public async Task SearchTextChanged()
        {
            if (string.IsNullOrEmpty(SearchTerm))
            {
                await ShowAll();
                return;
            }

            // Terms of one or two characters change nothing: "ab" leaves the current list, while
            // "abc" searches.
            if (SearchTerm.Length > 2)
            {
                await SearchManagment();
            }

        }

        public async Task ShowAll()
        {
            try
            {
                var results = await _propertyManagementRepository.GetByLocation(AppState.SelectedLocations, true);

                PropertyManagement = new BindableCollection<PropertyManagementNameModel>(results);
            }
            catch (Exceptions.AppException e)
            {
                NotificationHandler.ShowNotification("Unable to Load Property Management", e.Message, Notification.Wpf.NotificationType.Error, "PropMgmtNotificationArea");
            }
        }

        public async Task ShowDetail(PropertyManagementNameModel propertyManagement)
        {
            if (propertyManagement != null)
            {
                await _windowManager.ShowWindowAsync(new PropertyManagementDetailViewModel(propertyManagement.ManagementId, _windowManager, _eventAggregator, _httpClientFactory), null, SetOwnerToThis());
            }
        }

        private async Task SearchManagment()
        {
            try
            {
                // An empty SearchTerm is passed to the repository unchanged here, since only
                // SearchTextChanged redirects empty terms to ShowAll.
                var results = await _propertyManagementRepository.SearchNames(AppState.SelectedLocations, SearchTerm, true);

                PropertyManagement = new BindableCollection<PropertyManagementNameModel>(results);
            }
            catch (Exceptions.AppException e)
            {
                NotificationHandler.ShowNotification("Unable to Load Property Management", e.Message, Notification.Wpf.NotificationType.Error, "PropMgmtNotificationArea");
            }
        }

        /// <summary>
        /// Builds the settings object the window manager applies to new windows, so detail and
        /// merge windows get this view as owner.
        /// </summary>
        private dynamic SetOwnerToThis()
        {
            dynamic settings = new ExpandoObject();
            // If the view is missing or is not a Window, Owner is set to null.
            settings.Owner = GetView() as Window;
            return settings;
        }
    }
}
