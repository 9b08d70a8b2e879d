/*
 * Runs a WPF screen that lists on-property records in an active tab and a completed tab, loaded
 * through OnPropertyRepository for the locations in AppState.SelectedLocations. GetOnProperties is
 * the one load path. It reads SelectedTab and fills only that tab's collection. It is reached from
 * the constructor, tab changes, clearing the search box, a matching refresh event, and any detail
 * dialog that returns true. Detail dialogs open modally with this screen's window as owner, and
 * OnScreenClosing removes the event subscription made in the constructor.
 */
using System;
using System.Dynamic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Caliburn.Micro;
using Common.Classes;
using Dispatch.Classes;
using Dispatch.Models;
using Dispatch.Models.On_Property;
using Dispatch.Services;
using Dispatch.Static;
using Notification.Wpf;

namespace Dispatch.ViewModels.OnProperty;

public class OnPropertiesViewModel : Screen, IHandle<AppEvent>
{
    private readonly IEventAggregator _eventAggregator;
    private readonly IHttpClientFactory _httpClientFactory;
    private readonly OnPropertyRepository _onPropertyRepository;
    private readonly IWindowManager _windowManager;

    private BindableCollection<OnPropertyModel> _activeOnProperties;
    private BindableCollection<OnPropertyModel> _completedOnProperties;
    private int _dataGridSelectedIndex;
    private string _searchTerm;
    private int _selectedTab;
    private bool _showingActive;

    public OnPropertiesViewModel(IWindowManager windowManager, IEventAggregator eventAggregator,
        IHttpClientFactory httpClientFactory)
    {
        _windowManager = windowManager;
        _eventAggregator = eventAggregator;
        // Events are delivered on a background thread, so HandleAsync may run off the UI thread.
        _eventAggregator.SubscribeOnBackgroundThread(this);
        _httpClientFactory = httpClientFactory;
        _onPropertyRepository = new OnPropertyRepository(httpClientFactory);

        // The returned task is not awaited, so construction finishes before loading does. Because
        // SelectedTab starts at 0, this first load fills only the active list.
        GetOnProperties();
    }

    public BindableCollection<OnPropertyModel> ActiveOnProperties
    {
        get => _activeOnProperties;
        set
        {
            if (Equals(_activeOnProperties, value))
                return;
            _activeOnProperties = value;
            NotifyOfPropertyChange(nameof(ActiveOnProperties));
        }
    }

    public BindableCollection<OnPropertyModel> CompletedOnProperties
    {
        get => _completedOnProperties;
        set
        {
            if (Equals(_completedOnProperties, value))
                return;
            _completedOnProperties = value;
            NotifyOfPropertyChange(nameof(CompletedOnProperties));
        }
    }

    public int DataGridSelectedIndex
    {
        get => _dataGridSelectedIndex;
        set
        {
            if (_dataGridSelectedIndex == value)
                return;
            _dataGridSelectedIndex = value;
            NotifyOfPropertyChange(nameof(DataGridSelectedIndex));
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
            NotifyOfPropertyChange(nameof(SearchTerm));
        }
    }

    public int SelectedTab
    {
        get => _selectedTab;
        set
        {
            if (_selectedTab == value)
                return;
            _selectedTab = value;
            NotifyOfPropertyChange(nameof(SelectedTab));
        }
    }

    public bool ShowingActive
    {
        get => _showingActive;
        set
        {
            if (_showingActive == value)
                return;
            _showingActive = value;
            NotifyOfPropertyChange(nameof(ShowingActive));
        }
    }

    public async Task CloseWindow()
    {
        await TryCloseAsync();
    }

    /// <summary>
    /// Only a Refresh action for the OnProperty entity triggers a reload, and it reloads whichever
    /// tab is currently selected. Every other event is ignored.
    /// </summary>
    public async Task HandleAsync(AppEvent message, CancellationToken cancellationToken)
    {
        if (message.Entity is Entity.OnProperty && message.Action is ActionType.Refresh)
            await GetOnProperties();
    }

    public async Task NewOnProperty()
    {
        var newOnProperty = new OnPropertyDetailViewModel(_windowManager, _eventAggregator, _httpClientFactory);
        var viewResult = await _windowManager.ShowDialogAsync(newOnProperty, null, SetOwnerToThis());
        // The dialog result is cast straight to bool, and only a true result reloads the current
        // tab.
        if ((bool)viewResult)
            await GetOnProperties();
    }

    public void OnScreenClosing()
    {
        _eventAggregator.Unsubscribe(this);
    }


    public async Task SearchCompleted(Key key)
    {
        // Searching runs only when Return is pressed with a non-blank term. Its results replace
        // CompletedOnProperties whichever tab is showing.
        if (key != Key.Return || string.IsNullOrWhiteSpace(SearchTerm)) return;
        var searchResults = await _onPropertyRepository.SearchCompleted(AppState.SelectedLocations, SearchTerm);
        CompletedOnProperties = new BindableCollection<OnPropertyModel>(searchResults);
    }

    public async Task SearchTextChanged()
    {
        // A null or empty term restores the normal listing, for example the completed tab's fetch
        // with 20. A whitespace-only term does not trigger this.
        if (string.IsNullOrEmpty(SearchTerm))
            await GetOnProperties();
    }

    public async Task ShowOnPropertyDetail(OnPropertyModel onProperty)
    {
        // A null row opens the new-record dialog instead of a detail view.
        if (onProperty == null)
            await NewOnProperty();
        else
        {
            var detailView =
                new OnPropertyDetailViewModel(onProperty.OnPropId, _windowManager, _eventAggregator,
                    _httpClientFactory);
            var viewResult = _windowManager.ShowDialogAsync(detailView, null, SetOwnerToThis());
            if ((bool)await viewResult)
                await GetOnProperties();
        }
    }

    public async Task TabChanged(SelectionChangedEventArgs e)
    {
        // SelectionChanged is a routed event, so it can also arrive from nested selectors. Only
        // events from a TabControl, with a tab selected, cause a reload.
        if (e.OriginalSource is not TabControl || SelectedTab < 0)
            return;
        await GetOnProperties();
    }

    private async Task GetOnProperties()
    {
        try
        {
            // Tab 0 is the active list, and any other index loads completed records with 20 passed
            // to GetCompleted. DataGridSelectedIndex is reset to -1 only after the active list is
            // replaced.
            if (SelectedTab is 0)
            {
                var result = await _onPropertyRepository.GetActive(AppState.SelectedLocations);
                ActiveOnProperties = new BindableCollection<OnPropertyModel>(result);
                DataGridSelectedIndex = -1;
            }
            else
            {
                var result = await _onPropertyRepository.GetCompleted(AppState.SelectedLocations, 20);
                CompletedOnProperties = new BindableCollection<OnPropertyModel>(result);
            }
        }
        catch (Exception ex)
        {
            // Any exception from loading is shown as an error notification, and the previous
            // collection stays bound.
            NotificationHandler.ShowNotification("Unable to Load On-Properties.", ex.Message, NotificationType.Error);
        }
    }

    /// <summary>
    /// Builds the settings object passed to ShowDialogAsync, with Owner set to this screen's view.
    /// If the view is not a Window, Owner is null.
    /// </summary>
    private dynamic SetOwnerToThis()
    {
        dynamic ownerView = new ExpandoObject();
        ownerView.Owner = GetView() as Window;
        return ownerView;
    }
}
