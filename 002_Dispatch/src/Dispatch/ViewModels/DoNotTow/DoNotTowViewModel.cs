using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Caliburn.Micro;
using Common.DTOs.Account;
using Dispatch.Classes;
using Dispatch.Exceptions;
using Dispatch.Models;
using Dispatch.Services;
using Dispatch.Static;

namespace Dispatch.ViewModels.DoNotTow;

/// <summary>
/// The do-not-tow check of a tow: the do-not-tow entries of the tow's account that match its plate
/// (view: views/DoNotTow/DoNotTowView).
/// </summary>
public class DoNotTowViewModel : Screen
{
    private readonly DoNotTowRepository _doNotTowRepository;
    private readonly IEventAggregator _eventAggregator;
    private readonly IWindowManager _windowManager;
    private BindableCollection<DoNotTowModel> _doNotTows;
    private string _screenTitle;

    public DoNotTowViewModel(AccountNameDto account, string license, IWindowManager windowManager,
        IEventAggregator eventAggregator, IHttpClientFactory httpClientFactory)
    {
        _windowManager = windowManager;
        _eventAggregator = eventAggregator;
        _doNotTowRepository = new DoNotTowRepository(httpClientFactory);

        ScreenTitle = $"Do-Not-Tow Check: {license} at {account.PropertyName}";

        GetDoNotTows(account.AccountId, license);
    }

    public BindableCollection<DoNotTowModel> DoNotTows
    {
        get => _doNotTows;
        set
        {
            if (Equals(_doNotTows, value)) return;
            _doNotTows = value;
            NotifyOfPropertyChange(() => DoNotTows);
        }
    }

    public string ScreenTitle
    {
        get => _screenTitle;
        set
        {
            if (string.Equals(_screenTitle, value, StringComparison.Ordinal)) return;
            _screenTitle = value;
            NotifyOfPropertyChange(() => ScreenTitle);
        }
    }

    public async Task CloseWindow()
    {
        await TryCloseAsync();
    }

    private async Task GetDoNotTows(int accountId, string license)
    {
        try
        {
            var doNotTows = await _doNotTowRepository.Search(accountId, license, AppState.CurrentUser.UserId);
            DoNotTows = new BindableCollection<DoNotTowModel>(doNotTows ?? new List<DoNotTowModel>());
        }
        catch (AppException ex)
        {
            NotificationHandler.ShowNotification("Unable to Check Do-Not-Tow", ex.Message,
                areaName: "DoNotTowNotificationArea");
        }
    }
}
