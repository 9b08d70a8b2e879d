/*
 * Backs a dialog that creates or edits one help topic through HelpRepository. The constructor
 * without an id starts from an empty HelpModel and saves through Create. The id constructor starts
 * an asynchronous load into Help, keeps that task in _loading, and saves through Update. Save and
 * Delete first await _loading so they never act before the load finishes, and both return early
 * while Help is still null. After a successful change a RefreshHelp event is published so the help
 * list reloads, and the dialog closes; a failure shows a notification and leaves the dialog open.
 */
using System.ComponentModel;
using System.Net.Http;
using System.Threading.Tasks;
using Caliburn.Micro;
using Dispatch.Classes;
using Dispatch.Exceptions;
using Dispatch.Models;
using Dispatch.Models.Help;
using Dispatch.Services;
using Common.Classes;

namespace Dispatch.ViewModels.Help;

public class HelpDetailViewModel : Screen
{
    private readonly IEventAggregator _eventAggregator;
    private readonly HelpRepository _helpRepository;
    private readonly IWindowManager _windowManager;
    /// <summary>
    /// Set to true only by the id constructor; Save uses it to choose Update over Create.
    /// </summary>
    private bool _editing;
    private HelpModel _help;
    private string _screenTitle;
    /// <summary>
    /// Starts as an already completed task, so the new-topic path has nothing to wait for; the id
    /// constructor replaces it with the load task.
    /// </summary>
    private Task _loading = Task.CompletedTask;


    public HelpDetailViewModel(IWindowManager windowManager, IEventAggregator eventAggregator,
        IHttpClientFactory httpClientFactory)
    {
        _windowManager = windowManager;
        _eventAggregator = eventAggregator;
        _helpRepository = new HelpRepository(httpClientFactory);
        Help = new HelpModel();
        ScreenTitle = "Entering New Help Topic";
    }

    public HelpDetailViewModel(int id, IWindowManager windowManager, IEventAggregator eventAggregator,
        IHttpClientFactory httpClientFactory)
    {
        _windowManager = windowManager;
        _eventAggregator = eventAggregator;
        _helpRepository = new HelpRepository(httpClientFactory);
        // The load is not awaited here, so Help stays null until GetHelpTopic finishes, and it
        // also stays null if the load throws AppException.
        _loading = GetHelpTopic(id);
        _editing = true;
        ScreenTitle = $"Help Topic ({id})";
    }

    public HelpModel Help
    {
        get => _help;
        set
        {
            // Assigning an equal value again skips the change notification.
            if (Equals(_help, value)) return;
            _help = value;
            OnPropertyChanged(new PropertyChangedEventArgs(nameof(Help)));
        }
    }

    public string ScreenTitle
    {
        get => _screenTitle;
        set
        {
            if (string.Equals(_screenTitle, value)) return;
            _screenTitle = value;
            OnPropertyChanged(new PropertyChangedEventArgs(nameof(ScreenTitle)));
        }
    }

    public async Task CloseWindow()
    {
        await TryCloseAsync();
    }

    public async Task Delete()
    {
        // Waits for any pending load so the delete uses the loaded topic's Id and not a null
        // model.
        await _loading;
        if (Help == null) return;
        // Only a true dialog result goes on to delete; a false or null (cancelled) result leaves
        // the topic untouched.
        if (await _windowManager.ShowDialogAsync(
                new ConfirmationDialogViewModel("Delete this help topic?", "Delete", "Cancel", "")) == true)
            try
            {
                // A false result and an AppException both end in the same notification title, but
                // only the exception path shows its own message.
                if (await _helpRepository.Delete(Help.Id))
                {
                    await PublishRefresh();
                    await TryCloseAsync();
                }
                else
                {
                    NotificationHandler.ShowNotification("Unable to Delete Help Topic",
                        "See log for details.", Notification.Wpf.NotificationType.Error, "HelpDetailNotificationArea");
                }
            }
            catch (AppException e)
            {
                NotificationHandler.ShowNotification("Unable to Delete Help Topic",
                    e.Message, Notification.Wpf.NotificationType.Error, "HelpDetailNotificationArea");
            }
    }

    public async Task Save()
    {
        await _loading;
        if (Help == null) return;
        var success = false;
        if (_editing)
            success = await UpdateHelp();
        else
            success = await CreateHelp();
        // On failure the helpers have already shown a notification, so the window stays open for
        // another attempt.
        if (success) await TryCloseAsync();
    }

    private async Task<bool> CreateHelp()
    {
        try
        {
            // Any result of 0 or more counts as created; a result of -1, for example, skips the
            // refresh and shows the error.
            if (await _helpRepository.Create(Help) > -1)
            {
                await PublishRefresh();
                return true;
            }

            NotificationHandler.ShowNotification("Unable to Save Help Topic",
                "See log for details.", Notification.Wpf.NotificationType.Error, "HelpDetailNotificationArea");
            return false;
        }
        catch (AppException e)
        {
            NotificationHandler.ShowNotification("Unable to Save Help Topic",
                e.Message, Notification.Wpf.NotificationType.Error, "HelpDetailNotificationArea");
            return false;
        }
    }

    private async Task GetHelpTopic(int id)
    {
        try
        {
            // Assigning through the property raises PropertyChanged, so the bound view updates
            // once the topic arrives.
            Help = await _helpRepository.Get(id);
        }
        catch (AppException e)
        {
            NotificationHandler.ShowNotification("Unable to Load Help Topic",
                e.Message, Notification.Wpf.NotificationType.Error, "HelpDetailNotificationArea");
        }
    }

    private async Task PublishRefresh()
    {
        // HelpViewModel handles this event by reloading its list when it sees Entity.Help with
        // ActionType.RefreshHelp.
        await _eventAggregator.PublishOnBackgroundThreadAsync(
            new AppEvent { Action = ActionType.RefreshHelp, Entity = Entity.Help });
    }

    private async Task<bool> UpdateHelp()
    {
        try
        {
            if (await _helpRepository.Update(Help))
            {
                await PublishRefresh();
                return true;
            }

            NotificationHandler.ShowNotification("Unable to Update Help Topic",
                "See log for details.", Notification.Wpf.NotificationType.Error,
                "HelpDetailNotificationArea");
            return false;
        }
        catch (AppException e)
        {
            NotificationHandler.ShowNotification("Unable to Update Help Topic",
                e.Message, Notification.Wpf.NotificationType.Error,
                "HelpDetailNotificationArea");
            return false;
        }
    }
}
