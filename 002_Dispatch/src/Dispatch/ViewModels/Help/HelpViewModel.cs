/*
 * Backs the help topic list. It loads all topics from HelpRepository into a bindable collection
 * and opens HelpDetailViewModel dialogs for new or existing topics, owned by this screen's window.
 * It subscribes to the event aggregator so that a RefreshHelp event for the Help entity, which the
 * detail dialog publishes after a save or delete, reloads the list. OnScreenClosing removes that
 * subscription.
 */
using System.ComponentModel;
using System.Dynamic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using Caliburn.Micro;
using Dispatch.Classes;
using Dispatch.Exceptions;
using Dispatch.Models;
using Dispatch.Models.Help;
using Dispatch.Services;
using Common.Classes;

namespace Dispatch.ViewModels.Help;

public class HelpViewModel : Screen, IHandle<AppEvent>
{
    private readonly IEventAggregator _eventAggregator;
    private readonly HelpRepository _helpRepository;
    private readonly IHttpClientFactory _httpClientFactory;
    private readonly IWindowManager _windowManager;
    private BindableCollection<HelpModel> _help;

    public HelpViewModel(IWindowManager windowManager, IEventAggregator eventAggregator,
        IHttpClientFactory httpClientFactory)
    {
        _windowManager = windowManager;
        _eventAggregator = eventAggregator;
        // With a background-thread subscription, HandleAsync can run off the UI thread.
        _eventAggregator.SubscribeOnBackgroundThread(this);
        _httpClientFactory = httpClientFactory;
        _helpRepository = new HelpRepository(httpClientFactory);
        // Loading starts here without being awaited, so Help stays null until the repository call
        // returns.
        GetHelp();
    }

    public BindableCollection<HelpModel> Help
    {
        get => _help;
        set
        {
            if (Equals(_help, value)) return;
            _help = value;
            OnPropertyChanged(new PropertyChangedEventArgs(nameof(Help)));
        }
    }

    public async Task CloseWindow()
    {
        await TryCloseAsync();
    }

    public async Task HandleAsync(AppEvent message, CancellationToken cancellationToken)
    {
        // Other events are ignored, so only refresh requests for help topics trigger a reload.
        if (message.Entity == Entity.Help && message.Action == ActionType.RefreshHelp) await GetHelp();
    }

    public async Task NewHelp()
    {
        await _windowManager.ShowDialogAsync(new HelpDetailViewModel(_windowManager, _eventAggregator,
            _httpClientFactory), null, SetOwnerToThis());
    }

    public void OnScreenClosing()
    {
        _eventAggregator.Unsubscribe(this);
    }

    public async Task ShowDetail(HelpModel help)
    {
        // A null selection does nothing and opens no dialog.
        if (help is not null)
            await _windowManager.ShowDialogAsync(new HelpDetailViewModel(help.Id, _windowManager, _eventAggregator,
                _httpClientFactory), null, SetOwnerToThis());
    }


    private async Task GetHelp()
    {
        try
        {
            var list = await _helpRepository.GetAll();
            // The whole collection is replaced rather than edited, which lets the Help setter
            // raise PropertyChanged for the view.
            Help = new BindableCollection<HelpModel>(list);
        }
        catch (AppException e)
        {
            // On failure the previous list stays in place.
            NotificationHandler.ShowNotification("Unable to Load Help",
                e.Message, Notification.Wpf.NotificationType.Error);
        }
    }

    private dynamic SetOwnerToThis()
    {
        dynamic settings = new ExpandoObject();
        // Caliburn applies these settings to the dialog window, which makes this screen's window
        // its owner; Owner is null when the view is not a Window.
        settings.Owner = GetView() as Window;
        return settings;
    }
}
