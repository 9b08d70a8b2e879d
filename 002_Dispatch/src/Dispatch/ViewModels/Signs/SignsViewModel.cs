/*
 * Backs a screen that lists sign orders in two tabs, active and completed, filtered by
 * AppState.SelectedLocations and fetched through SignRepository. Each load fetches only the list
 * for the selected tab and replaces that collection. Loads run on construction, on tab change,
 * when the search box is cleared, after a detail dialog closes with true, and when a Sign Updated
 * event arrives. AppException from loads or searches becomes an error notification instead of
 * propagating. The event subscription made in the constructor is removed in OnScreenClosing, and
 * active signs can be printed to a temporary PDF.
 */
using Caliburn.Micro;
using Common.Classes;
using Dispatch.Classes;
using Dispatch.Extensions;
using Dispatch.Models;
using Dispatch.Reports.Signs;
using Dispatch.Services;
using Dispatch.Static;
using Notification.Wpf;
using System.ComponentModel;
using System.Dynamic;
using System.IO;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using AutoMapper;
using Dispatch.Exceptions;

namespace Dispatch.ViewModels.Signs;

public class SignsViewModel : Screen, IHandle<AppEvent>
{
    private readonly IEventAggregator _eventAggregator;
    private readonly IHttpClientFactory _httpClientFactory;
    private readonly IMapper _mapper;
    private readonly SignRepository _signRepository;
    private readonly IWindowManager _windowManager;
    private BindableCollection<SignModel> _activeSigns;
    private BindableCollection<SignModel> _completedSigns;
    private string _searchTerm;
    private int _selectedTab;

    public SignsViewModel(IWindowManager windowManager, IEventAggregator eventAggregator, IMapper mapper,
        IHttpClientFactory httpClientFactory)
    {
        _windowManager = windowManager;
        _eventAggregator = eventAggregator;
        _mapper = mapper;
        // HandleAsync is invoked on a background thread for published AppEvents, not on the UI
        // thread.
        _eventAggregator.SubscribeOnBackgroundThread(this);
        _httpClientFactory = httpClientFactory;
        _signRepository = new SignRepository(httpClientFactory);
        GetSigns();
    }

    public BindableCollection<SignModel> ActiveSigns
    {
        get => _activeSigns;
        set
        {
            // Equals compares references here, so assigning the same collection raises no
            // notification; GetSigns always builds a new collection, so bound views refresh.
            if (Equals(_activeSigns, value))
            {
                return;
            }

            _activeSigns = value;
            OnPropertyChanged(new PropertyChangedEventArgs(nameof(ActiveSigns)));
        }
    }

    public BindableCollection<SignModel> CompletedSigns
    {
        get => _completedSigns;
        set
        {
            if (Equals(_completedSigns, value))
            {
                return;
            }

            _completedSigns = value;
            OnPropertyChanged(new PropertyChangedEventArgs(nameof(CompletedSigns)));
        }
    }

    public string SearchTerm
    {
        get => _searchTerm;
        set
        {
            // Ordinal comparison means a case-only edit such as "abc" to "ABC" still counts as a
            // change.
            if (string.Equals(_searchTerm, value, StringComparison.Ordinal))
            {
                return;
            }

            _searchTerm = value;
            OnPropertyChanged(new PropertyChangedEventArgs(nameof(SearchTerm)));
        }
    }

    public int SelectedTab
    {
        get => _selectedTab;
        set
        {
            if (_selectedTab == value)
            {
                return;
            }

            _selectedTab = value;
            OnPropertyChanged(new PropertyChangedEventArgs(nameof(SelectedTab)));
        }
    }

    public async Task CloseWindow() => await TryCloseAsync();

    public async Task GetSigns()
    {
        try
        {
            // Tab 0 loads active signs and any other index loads completed signs; the collection
            // for the other tab keeps its previous contents.
            if (SelectedTab == 0)
            {
                var activeSigns = await _signRepository.GetActive(AppState.SelectedLocations);

                ActiveSigns = new BindableCollection<SignModel>(activeSigns);
            }
            else
            {
                // Completed signs are requested with the extra argument 20, unlike the active
                // query.
                var completedSigns = await _signRepository.GetCompleted(AppState.SelectedLocations, 20);
                
                CompletedSigns = new BindableCollection<SignModel>(completedSigns);
            }
        }
        catch (AppException e)
        {
            NotificationHandler.ShowNotification($"Unable to Load Signs", e.Message, NotificationType.Error);
        }
    }

    public async Task HandleAsync(AppEvent message, CancellationToken cancellationToken)
    {
        // Only a Sign entity with the Updated action triggers a reload; other entities and actions
        // are ignored.
        if(message is { Entity: Entity.Sign, Action: ActionType.Updated })
        {
            await GetSigns();
        }
    }

    public async Task NewSignOrder()
    {
        var detailViewModel = await _windowManager.ShowDialogAsync(new SignDetailViewModel(
            _windowManager, _eventAggregator, _mapper, _httpClientFactory), null, SetOwnerToThis());
        
        // The list reloads only when the dialog closes with a true result.
        if ((bool) detailViewModel)
        {
            await GetSigns();
        }
    }

    public void OnScreenClosing()
    {
        _eventAggregator.Unsubscribe(this);
    }

    public void PrintSigns()
    {
        // With no loaded or no active signs, no report is generated and nothing is shown.
        if (ActiveSigns == null || ActiveSigns.Count == 0) return;

        // Rows reach the report sorted by the account's property city.
        var signReport = new SignsReport(ActiveSigns.OrderBy(s => s.Account.PropertyCity).ToList());
        
        // The file name is fixed, so each print writes to the same temp path.
        var tempFilePath = Path.Combine(Path.GetTempPath(), "Signs.pdf");

        // Report failure comes back as a false flag plus a message rather than an exception, and
        // is shown as a notification.
        var (success, errorMsg) = signReport.GenerateReport(tempFilePath);

        if (success)
            tempFilePath.OpenPdf();
        else
            NotificationHandler.ShowNotification($"Unable to Create Report", errorMsg, NotificationType.Error);

    }

    public async void SearchTextChanged()
    {
        // The term must be non-blank and longer than two characters, so "ab" does nothing and
        // "abc" searches; results always go into CompletedSigns whichever tab is selected.
        if (!string.IsNullOrWhiteSpace(SearchTerm) && SearchTerm.Length > 2)
        {
            try
            {
                var signs = await _signRepository.SearchCompleted(AppState.SelectedLocations, SearchTerm);
                CompletedSigns = new BindableCollection<SignModel>(signs);
            }
            catch (AppException e)
            {
                NotificationHandler.ShowNotification($"Unable to Search Signs", e.Message, NotificationType.Error);
            }
        }
        else if(string.IsNullOrEmpty(SearchTerm))
        {
            await GetSigns();
        }
    }

    public async Task ShowSignDetail(SignModel sign)
    {
        // A null selection opens no dialog.
        if (sign == null) return;

        var detailViewModel = await _windowManager.ShowDialogAsync(new SignDetailViewModel(sign.Id, _windowManager, _eventAggregator,
                _mapper, _httpClientFactory), null, SetOwnerToThis());

        if ((bool) detailViewModel)
        {
            await GetSigns();
        }
    }

    public async Task TabChanged(SelectionChangedEventArgs e)
    {
        // We get bubbling events here.Only do something on the tab change. Otherwise when grids could change this too.
        
        if (e.OriginalSource is not TabControl || SelectedTab < 0) return;

        await GetSigns();
    }

    private async Task SearchSigns()
    {
        // Uses the same length guard as SearchTextChanged, but an AppException here is not caught
        // and reaches the caller.
        if (!string.IsNullOrWhiteSpace(SearchTerm) && SearchTerm.Length > 2)
        {
            var signs = await _signRepository.SearchCompleted(AppState.SelectedLocations, SearchTerm);
            CompletedSigns = new BindableCollection<SignModel>(signs);
        }
    }

    /// <summary>
    /// Builds a settings object whose Owner property the window manager applies to the dialog
    /// window, so the dialog is owned by this screen's window; if the view is not a Window, Owner
    /// is null.
    /// </summary>
    private dynamic SetOwnerToThis()
    {
        dynamic owner = new ExpandoObject();
        owner.Owner = GetView() as Window;
        return owner;
    }

}
