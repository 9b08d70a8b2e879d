/*
 * Search window for eLocate records. Typing calls SearchTextChanged, which clears the list when
 * the box is empty and otherwise searches once the term has at least three characters. GetELocates
 * queries the repository and replaces the whole bound collection. The screen subscribes to the
 * event aggregator, and an eLocate Updated event reruns the current search. ShowElocateDetail
 * opens a modal detail dialog owned by this window and passes it the same shared services.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using AutoMapper;
using Caliburn.Micro;
using Common.Classes;
using Dispatch.Classes;
using Dispatch.Exceptions;
using Dispatch.Models;
using Dispatch.Services;

namespace Dispatch.ViewModels.ELocate;

public class ELocateSearchViewModel : Screen, IHandle<AppEvent>
{
    private readonly Services.ELocateRepository _eLocateRepository;
    private readonly IEventAggregator _eventAggregator;
    private readonly IHttpClientFactory _httpClientFactory;
    private readonly IMapper _mapper;
    private readonly IWindowManager _windowManager;
    private BindableCollection<ELocateSearchModel> _eLocates;
    private string _searchTerm;

    public ELocateSearchViewModel(IWindowManager windowManager, IEventAggregator eventAggregator,
        IMapper mapper, IHttpClientFactory httpClientFactory)
    {
        _windowManager = windowManager;
        _eventAggregator = eventAggregator;
        // Caliburn delivers events to HandleAsync on a background thread rather than the UI
        // thread.
        _eventAggregator.SubscribeOnBackgroundThread(this);
        _mapper = mapper;
        _httpClientFactory = httpClientFactory;
        _eLocateRepository = new ELocateRepository(httpClientFactory);
    }

    #region Properties

    public BindableCollection<ELocateSearchModel> ELocates
    {
        get { return _eLocates; }
        set
        {
            if (Equals(_eLocates, value))
            {
                return;
            }

            _eLocates = value;
            OnPropertyChanged(new PropertyChangedEventArgs(nameof(ELocates)));
        }
    }

    public string SearchTerm
    {
        get => _searchTerm;
        set
        {
            if (string.Equals(_searchTerm, value, StringComparison.Ordinal))
            {
                return;
            }

            _searchTerm = value;
            OnPropertyChanged(new PropertyChangedEventArgs(nameof(SearchTerm)));
        }
    }

    #endregion

    #region Main Methods

    public async Task CloseWindow()
    {
        await TryCloseAsync();
    }

    public async Task GetELocates()
    {
        // Whitespace-only terms such as "   " get past the length check in SearchTextChanged and
        // stop here, which leaves the previous results on screen.
        if (string.IsNullOrWhiteSpace(SearchTerm))
        {
            return;
        }

        var results = await Search(SearchTerm);
        // A fresh collection is created on every search, so the ELocates setter always raises a
        // change notification.
        ELocates = new BindableCollection<ELocateSearchModel>(results);
    }

    public async Task HandleAsync(AppEvent message, CancellationToken cancellationToken)
    {
        // Only eLocate updates trigger a refresh; other entities and action types are ignored.
        if (message.Entity == Entity.ELocate && message.Action == ActionType.Updated)
        {
            await GetELocates();
        }
    }

    /// <summary>
    /// Terms of one or two characters, such as "ab", do nothing and keep the earlier results shown.
    /// Only AppException is caught here.
    /// </summary>
    public async void SearchTextChanged()
    {
        if (string.IsNullOrEmpty(SearchTerm))
        {
            // The null check is needed because ELocates stays null until the first search runs.
            ELocates?.Clear();

            return;
        }

        if (SearchTerm.Length >= 3)
        {
            try
            {
                await GetELocates();
            }
            catch (AppException e)
            {
                NotificationHandler.ShowNotification("Unable to Search eLocates", e.Message, Notification.Wpf.NotificationType.Error);
            }
        }
    }

    public async Task ShowElocateDetail(ELocateSearchModel eLocate)
    {
        await _windowManager.ShowDialogAsync(
            new ELocateDetailViewModel(eLocate.ELocatorId, _windowManager, _eventAggregator, _mapper,
                _httpClientFactory), null, SetOwnerToThis());
    }

    #endregion

    #region helper methods

    /// <summary>
    /// The expando's Owner property is passed as dialog settings, so the detail window is owned by
    /// this view. If the view is not a Window, the cast yields null and no owner is set.
    /// </summary>
    private dynamic SetOwnerToThis()
    {
        dynamic eo = new System.Dynamic.ExpandoObject();
        eo.Owner = GetView() as Window;

        return eo;
    }

    private async Task<List<ELocateSearchModel>> Search(string searchTerm)
    {
        return await _eLocateRepository.Search(searchTerm);
    }

    #endregion
}
