/*
 * Lists the passes of a chosen account and opens dialogs to create, edit or print them. Choosing
 * an account calls GetPasses, which replaces Passes with the repository's results for that account
 * id. The screen also subscribes to the event aggregator for string messages and reloads the same
 * way when "PassUpdated" arrives. New and edit both open a PassDetailViewModel dialog, the edit
 * one with the selected pass id. Print renders the selected pass with PassCount into a PDF, and
 * load and print failures appear as error notifications.
 */
using AutoMapper;
using Caliburn.Micro;
using Common.DTOs.Passes;
using Dispatch.Classes;
using Dispatch.Exceptions;
using Dispatch.Services;
using Notification.Wpf;
using QuestPDF.Fluent;
using QuestPDF.Infrastructure;
using System;
using System.Threading;
using System.Threading.Tasks;
using Dispatch.Models;
using System.Net.Http;
using Dispatch.Providers;
using Common.DTOs.Account;

namespace Dispatch.ViewModels.Passes;

public class PassViewModel : Screen, IHandle<string>
{
    private AccountNameDto _account;
    private readonly AccountRepository _accountRepository;
    private AccountProvider _accountProvider = new AccountProvider();
    private readonly IEventAggregator _eventAggregator;
    private readonly IHttpClientFactory _httpClientFactory;
    private int _passCount;
    private readonly PassRepository _passRepository;
    private BindableCollection<PassDto> _passes;
    /// <summary>
    /// Starts as an empty pass with a non-null Template, so bindings that read
    /// SelectedPass.Template have an object before any pass is chosen.
    /// </summary>
    private PassDto _selectedPass = new() { Template = new PassTemplateDto() };
    private readonly IWindowManager _windowManager;

    public PassViewModel(IWindowManager windowManager, IEventAggregator eventAggregator, IHttpClientFactory httpClientFactory, IMapper mapper)
    {
        _passRepository = new PassRepository(httpClientFactory);
        _accountRepository = new AccountRepository(mapper, httpClientFactory);
        _windowManager = windowManager;
        _eventAggregator = eventAggregator;
        // Registers this instance so HandleAsync receives published strings; Caliburn invokes
        // handlers subscribed this way on a background thread.
        _eventAggregator.SubscribeOnBackgroundThread(this);
        _httpClientFactory = httpClientFactory;

        // QuestPDF needs a license type set before it generates documents; this sets the Community
        // license so Print can render.
        Settings.License = LicenseType.Community;
    }

    public AccountNameDto Account
    {
        get => _account;
        set
        {
            if (Equals(_account, value)) return;
            _account = value;
            NotifyOfPropertyChange(() => Account);
        }
    }

    public AccountProvider AccountProvider
    {
        get => _accountProvider;
        set
        {
            if (Equals(_accountProvider, value)) return;
            _accountProvider = value;
            NotifyOfPropertyChange(() => AccountProvider);
        }
    }
    /// <summary>
    /// Lifted comparison: a null SelectedPass gives null &gt; 0, which is false, and an unsaved
    /// pass with id 0 is also not editable.
    /// </summary>
    public bool CanEditPass => SelectedPass?.PassId > 0;

    public int PassCount
    {
        get => _passCount;
        set
        {
            if (_passCount == value) return;
            _passCount = value;
            NotifyOfPropertyChange(() => PassCount);
        }
    }

    public BindableCollection<PassDto> Passes
    {
        get => _passes;
        set
        {
            if (Equals(_passes, value)) return;
            _passes = value;
            NotifyOfPropertyChange(() => Passes);
        }
    }

    public PassDto SelectedPass
    {
        get => _selectedPass;
        set
        {
            if (Equals(_selectedPass, value)) return;
            _selectedPass = value;
            // CanEditPass is computed from SelectedPass, so it is re-announced on every selection
            // change for the edit action to enable or disable.
            NotifyOfPropertyChange(() => CanEditPass);
            NotifyOfPropertyChange(() => SelectedPass);
        }
    }

    public async Task AccountSelected()
    {
        // With no account chosen there is no id to query, so nothing loads and the current list
        // stays.
        if (Account == null) return;
        await GetPasses();
    }

    public async Task Close()
    {
        await TryCloseAsync();
    }

    public async Task EditPass()
    {
        await _windowManager.ShowDialogAsync(new PassDetailViewModel(SelectedPass.PassId, _windowManager, _eventAggregator, _httpClientFactory));
    }

    public async Task HandleAsync(string message, CancellationToken cancellationToken)
    {
        // Only the exact "PassUpdated" string triggers a reload; other string messages are
        // ignored.
        if (message == "PassUpdated") await GetPasses();
    }

    public async Task NewPass()
    {
        await _windowManager.ShowDialogAsync(new PassDetailViewModel(_windowManager, _eventAggregator, _httpClientFactory));
    }

    public void PassSelected()
    {
        var x = SelectedPass;
    }

    public void Print()
    {
        try
        {
            // Before any selection, this prints the initial empty pass.
            var doc = new TwoPassWithImageWithDatePanel(SelectedPass, PassCount);
            doc.GeneratePdfAndShow();
        }
        catch (Exception ex)
        {
            // Uses the inner exception's message as detail when there is one, otherwise repeats
            // the outer message.
            NotificationHandler.ShowNotification(ex.Message, ex.InnerException?.Message ?? ex.Message, NotificationType.Error);
        }
    }
    private async Task GetPasses()
    {
        try
        {
            var results = await _passRepository.GetByAccount(Account.AccountId);
            // A new collection replaces the old one instead of being cleared, so the change is
            // raised through the Passes setter.
            Passes = new BindableCollection<PassDto>(results);
        }
        catch (Exception ex)
        {
            NotificationHandler.ShowNotification("Unable to load passes", ex.Message, NotificationType.Error);
        }
    }
}
