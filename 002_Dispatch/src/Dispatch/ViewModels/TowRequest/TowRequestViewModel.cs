/*
 * Backs a WPF screen with two tabs of tow requests: active ones, which are sorted here after
 * loading, and completed ones, which are loaded either with a count of 20 or by a search term.
 * GetTowRequests is the single loader. It runs from the constructor without being awaited, on a
 * tab change, on Enter in the search box, when the search is cleared, and whenever an AppEvent for
 * the TowRequest entity arrives. The new-request and detail dialogs open with this view's window
 * as their owner. The subscription made in the constructor lasts until OnScreenClosing removes it.
 */
using System.Dynamic;
using System.Linq;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using AutoMapper;
using Caliburn.Micro;
using Common.Classes;
using Common.DTOs.TowRequest;
using Dispatch.Classes;
using Dispatch.Exceptions;
using Dispatch.Models;
using Dispatch.Services;
using Dispatch.Static;
using Notification.Wpf;

namespace Dispatch.ViewModels.TowRequest;

public class TowRequestViewModel : Screen, IHandle<AppEvent>
{
    private readonly IEventAggregator _eventAggregator;
    private readonly IHttpClientFactory _httpClientFactory;
    private readonly IMapper _mapper;
    private readonly TowRequestRepository _towRequestRepository;
    private readonly IWindowManager _windowManager;
    /// <summary>
    /// Ranks DisplayStatus when ordering active requests. A status missing from this list gets an
    /// IndexOf of -1, so it sorts ahead of "Not Assigned".
    /// </summary>
    private readonly string[] _statusSortingOrder =
    [
        "Not Assigned",
        "Assigned",
        "Needs to Be Stickered",
        "Stickered",
        "Future Request"
    ];
    private bool _completedLoaded;

    public TowRequestViewModel(IWindowManager windowManager,
        IEventAggregator eventAggregator,
        IMapper mapper,
        IHttpClientFactory httpClientFactory)
    {
        _windowManager = windowManager;
        _eventAggregator = eventAggregator;
        // From here on, HandleAsync receives published AppEvents until OnScreenClosing
        // unsubscribes.
        _eventAggregator.SubscribeOnBackgroundThread(this);
        _mapper = mapper;
        _httpClientFactory = httpClientFactory;
        _towRequestRepository = new TowRequestRepository(httpClientFactory);

#pragma warning disable CS4014

        // The call is not awaited, so the constructor returns before the first load finishes.
        // GetTowRequests reports an AppException as a notification.
        GetTowRequests();

#pragma warning restore CS4014
    }
    
    private BindableCollection<TowRequestDto> _activeTowRequests;
    
    public BindableCollection<TowRequestDto> ActiveTowRequests
    {
        get => _activeTowRequests;
        set
        {
            // GetTowRequests always assigns a new collection, so this check never suppresses its
            // updates.
            if (Equals(_activeTowRequests, value)) return;
            _activeTowRequests = value;
            OnPropertyChanged(nameof(ActiveTowRequests));
        }
    }
    private BindableCollection<TowRequestDto> _completedTowRequests;
    public BindableCollection<TowRequestDto> CompletedTowRequests
    {
        get => _completedTowRequests;
        set
        {
            if (Equals(_completedTowRequests, value)) return;
            _completedTowRequests = value;
            OnPropertyChanged(nameof(CompletedTowRequests));
        }
    }
    private int _dataGridSelectedIndex;
    public int DataGridSelectedIndex
    {
        get => _dataGridSelectedIndex;
        set
        {
            if (_dataGridSelectedIndex == value) return;
            _dataGridSelectedIndex = value;
            OnPropertyChanged(nameof(DataGridSelectedIndex));
        }
    }
    private string _searchTerm;
    public string SearchTerm
    {
        get => _searchTerm;
        set
        {
            // The comparison is ordinal, so an edit that only changes letter case still raises a
            // change.
            if (string.Equals(_searchTerm, value, StringComparison.Ordinal)) return;
            _searchTerm = value;
            OnPropertyChanged(nameof(SearchTerm));
        }
    }
    private int _selectedTab;
    public int SelectedTab
    {
        get => _selectedTab;
        set
        {
            if (_selectedTab == value) return;
            _selectedTab = value;
            OnPropertyChanged(nameof(SelectedTab));
        }
    }

    public async Task CloseWindow()
    {
        await TryCloseAsync();
    }

    public async Task HandleAsync(AppEvent message, CancellationToken cancellationToken)
    {
        // The pattern also rejects a null message, and any event for a different entity.
        if (message is not { Entity: Entity.TowRequest }) return;

        await GetTowRequests();
    }

    public async Task NewRequest()
    {
        // The settings carry only Owner, so the dialog is centred over and tied to this screen's
        // window.
        dynamic settings = SetOwnerToThis();

        await _windowManager.ShowDialogAsync(new NewTowRequestViewModel(_windowManager, 
                _eventAggregator,
                _mapper, 
                _httpClientFactory), null, settings);
    }

    public void OnScreenClosing()
    {
        _eventAggregator.Unsubscribe(this);
    }

    public async Task SearchKeyUp(Key key)
    {
        if (key == Key.Enter)
        {
            await GetTowRequests();
        }
    }

    /// <summary>
    /// Only an emptied box reloads. Non-empty text waits for Enter. Whitespace-only text does not
    /// reload here, but on Enter it is treated as no search.
    /// </summary>
    public async Task SearchTextChanged()
    {
        if (string.IsNullOrEmpty(SearchTerm))
        {
            await GetTowRequests();
        }
    }

    public async Task ShowDetail(TowRequestDto towRequest)
    {
        if (towRequest is not null)
        {
            dynamic settings = SetOwnerToThis();

            // ShowDialogAsync yields a nullable bool. Only true closes this screen as well; false
            // or null leave it open.
            if (await _windowManager.ShowDialogAsync(new TowRequestDetailViewModel(towRequest.TowRequestId,
                    _windowManager,
                    _eventAggregator,
                    _mapper, 
                    _httpClientFactory), null, settings))
            {
                await TryCloseAsync();
            }
        }
    }

    public async Task TabChanged(SelectionChangedEventArgs e)
    {
        // SelectionChanged bubbles up from nested selectors such as the grid, so only events
        // raised by the TabControl itself trigger a reload. A negative index means no tab is
        // selected.
        if (e.OriginalSource is not TabControl || SelectedTab < 0) return;
        await GetTowRequests();
    }

    private async Task GetTowRequests()
    {
        try
        {
            // Tab 0 shows active requests, and any other index shows completed ones.
            if (SelectedTab == 0)
            {
                // For example, "Assigned" (rank 1) comes before "Stickered" (rank 3). Ties are
                // ordered by FutureDateTime, then by driver name, where a null Driver gives a null
                // key that sorts first, then by TimeCalled.
                var towRequests = (await _towRequestRepository.GetActive(AppState.SelectedLocations))
                    .OrderBy(t => Array.IndexOf(_statusSortingOrder, t.DisplayStatus)).ThenBy(t => t.FutureDateTime)
                    .ThenBy(t => t.Driver?.FullNameAndIccNumber).ThenBy(t => t.TimeCalled);
                ActiveTowRequests = new BindableCollection<TowRequestDto>(towRequests);
                // Setting -1 clears the grid selection after each reload.
                DataGridSelectedIndex = -1;
            }
            else
            {
                if (string.IsNullOrWhiteSpace(SearchTerm))
                {
                    // An empty or whitespace-only search loads the completed list with a count
                    // argument of 20.
                    var towRequests = await _towRequestRepository.GetCompleted(AppState.SelectedLocations, 20);
                    CompletedTowRequests = new BindableCollection<TowRequestDto>(towRequests);    
                }
                else
                {
                    var towRequests = await _towRequestRepository.GetCompleted(AppState.SelectedLocations, SearchTerm);
                    CompletedTowRequests = new BindableCollection<TowRequestDto>(towRequests);
                }
                
            }
        }
        catch (AppException e)
        {
            // Only AppException is caught here; any other exception type propagates to the caller.
            NotificationHandler.ShowNotification("Unable to Load Tow Requests", e.Message, NotificationType.Error);
        }
    }
    
    private dynamic SetOwnerToThis()
    {
        dynamic settings = new ExpandoObject();
        // If the view is not a Window, or is not attached yet, Owner becomes null.
        settings.Owner = GetView() as Window;

        return settings;
    }
    
    private void ShowHelp()
    {
        AppState.ShowHelp("TowRequest");
    }

    /// <summary>
    /// Caliburn's PropertyChangedBase raises a change by name through NotifyOfPropertyChange.
    /// </summary>
    private void OnPropertyChanged([CallerMemberName] string propertyName = null) => NotifyOfPropertyChange(propertyName);
}
