/*
 * Shows the users for the selected locations and keeps the list current. It loads once at
 * construction, then reloads on RefreshUsers or when an AppEvent reports an updated user, using
 * the ShowInactive setting. NewUser and ShowUserDetail open user detail dialogs owned by this
 * view's window. The constructor subscribes to the event aggregator for background-thread
 * delivery, and OnScreenClosing unsubscribes.
 */
using System.Dynamic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Windows;
using AutoMapper;
using Caliburn.Micro;
using Common.Classes;
using Dispatch.Classes;
using Dispatch.Exceptions;
using Dispatch.Extensions;
using Dispatch.Models;
using Dispatch.Services;
using Dispatch.Static;
using Notification.Wpf;

namespace Dispatch.ViewModels.User;

public class UsersViewModel : Screen, IHandle<AppEvent>
{
    private readonly IEventAggregator _eventAggregator;
    private readonly IHttpClientFactory _httpClientFactory;
    private readonly UserRepository _userRepository;
    private readonly IWindowManager _windowManager;
    private bool _showInactive;
    private BindableCollection<UserManagementModel> _users;


    public UsersViewModel(IWindowManager windowManager, IEventAggregator eventAggregator,
        IHttpClientFactory httpClientFactory)
    {
        _windowManager = windowManager;
        _eventAggregator = eventAggregator;
        // After this subscription HandleAsync receives events on a background thread, not on the
        // UI thread.
        _eventAggregator.SubscribeOnBackgroundThread(this);
        _httpClientFactory = httpClientFactory;
        _userRepository = new UserRepository(httpClientFactory);
        // The load is started without being awaited, so the constructor returns before it finishes
        // and Users stays null until the request completes.
        GetUsers(false);
    }

    public bool ShowInactive
    {
        get => _showInactive;
        set
        {
            // Changing this value does not reload the list; it is only used on the next refresh or
            // user-update event.
            if (_showInactive == value) return;
            _showInactive = value;
            NotifyOfPropertyChange(nameof(ShowInactive));
        }
    }

    public BindableCollection<UserManagementModel> Users
    {
        get => _users;
        set
        {
            if (Equals(_users, value)) return;
            _users = value;
            NotifyOfPropertyChange(nameof(Users));
        }
    }


    public async Task CloseWindow()
    {
        await TryCloseAsync();
    }

    public async Task HandleAsync(AppEvent message, CancellationToken cancellationToken)
    {
        // Only User entities with the Updated action cause a reload; every other entity or action
        // is ignored.
        switch (message.Entity)
        {
            case Entity.User:
                switch (message.Action)
                {
                    case ActionType.Updated:
                        await GetUsers(ShowInactive);
                        break;
                }

                break;
        }
    }

    public async Task NewUser()
    {
        await _windowManager.ShowDialogAsync(
            new UserDetailViewModel(_windowManager, _eventAggregator, _httpClientFactory), null, SetOwnerToThis());
    }

    public void OnScreenClosing()
    {
        // Unsubscribing stops update events from reloading a list that is no longer shown.
        _eventAggregator.Unsubscribe(this);
    }

    public async Task RefreshUsers()
    {
        await GetUsers(ShowInactive);
    }

    public async Task ShowUserDetail(UserManagementModel user)
    {
        // A null user returns without opening a dialog.
        if (user == null)
            return;

        await _windowManager.ShowDialogAsync(
            new UserDetailViewModel(user.UserId, _windowManager, _eventAggregator, _httpClientFactory), null,
            SetOwnerToThis());
    }

    private async Task GetUsers(bool showInactive)
    {
        try
        {
            var infos = await _userRepository.Get(AppState.SelectedLocations, showInactive);
            // The whole collection is replaced, so the Users setter raises one change
            // notification. If the call throws, the previous list is kept.
            Users = new BindableCollection<UserManagementModel>(infos);
        }
        catch (AppException e)
        {
            NotificationHandler.ShowNotification("Unable to Load Users", e.Message, NotificationType.Error);
        }
    }

    private dynamic SetOwnerToThis()
    {
        // The settings object carries only an Owner value for ShowDialogAsync. When the view is
        // not a Window, Owner is null.
        dynamic settings = new ExpandoObject();
        settings.Owner = GetView() as Window;
        return settings;
    }
}
