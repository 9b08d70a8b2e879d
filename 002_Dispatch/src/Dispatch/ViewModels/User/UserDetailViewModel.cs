/*
 * Creates or edits a user account in one window. The parameterless constructor starts a blank new
 * user, while the id constructor marks the screen as editing and loads that user. Save validates
 * the model, then calls Update or Create on UserRepository according to _editing; on success it
 * publishes a User AppEvent and closes. The reset-password and change-log actions open dialogs
 * owned by this window, and most failures show notifications in UserDetailNotificationArea.
 */
using Caliburn.Micro;
using Dispatch.Classes;
using Dispatch.Models;
using Dispatch.Services;
using Dispatch.Validation;
using System;
using System.Net.Http;
using System.Threading.Tasks;
using Dispatch.ViewModels.ChangeLog;
using Common.Classes;
using Dispatch.Exceptions;
using Notification.Wpf;
using static Dispatch.Static.AppState;

namespace Dispatch.ViewModels.User;

public class UserDetailViewModel : Screen {
    /// <summary>
    /// Set only by the id constructor; it picks Update over Create in Save and enables
    /// ResetPassword.
    /// </summary>
    private readonly bool _editing;
    private readonly IEventAggregator _eventAggregator;
    private readonly IHttpClientFactory _httpClientFactory;
    private readonly UserRepository _userRepository;
    private readonly IWindowManager _windowManager;
    private BindableCollection<LocationModel> _locations;
    private string _screenTitle;
    private UserCreateUpdateModel _user;

    public UserDetailViewModel(
        IWindowManager windowManager,
        IEventAggregator eventAggregator,
        IHttpClientFactory httpClientFactory) {
        _windowManager = windowManager;
        _eventAggregator = eventAggregator;
        _httpClientFactory = httpClientFactory;
        _userRepository = new UserRepository(httpClientFactory);
        // Creating mode gets an empty model at once, whereas the editing constructor leaves User
        // null until GetUser finishes.
        User = new UserCreateUpdateModel();
        ScreenTitle = " New User";

        GetLocations();
    }

    public UserDetailViewModel(
        int id,
        IWindowManager windowManager,
        IEventAggregator eventAggregator,
        IHttpClientFactory httpClientFactory) {
        _windowManager = windowManager;
        _eventAggregator = eventAggregator;
        _httpClientFactory = httpClientFactory;
        _userRepository = new UserRepository(httpClientFactory);
        _editing = true;

        GetLocations();
        // A constructor cannot await, so the screen opens before loading ends and User is assigned
        // later through its notifying setter.
        GetUser(id);
        ScreenTitle = $"User Detail ({id})";
    }

    /// <summary>
    /// Caliburn.Micro guard for the ResetPassword action, so that action is available only while
    /// editing an existing user.
    /// </summary>
    public bool CanResetPassword => _editing;

    public BindableCollection<LocationModel> Locations {
        get => _locations;
        set {
            if (Equals(_locations, value))
                return;

            _locations = value;
            NotifyOfPropertyChange(nameof(Locations));
        }
    }

    public string ScreenTitle {
        get => _screenTitle;
        set {
            if (string.Equals(_screenTitle, value, StringComparison.Ordinal))
                return;

            _screenTitle = value;
            NotifyOfPropertyChange(nameof(ScreenTitle));
        }
    }

    public UserCreateUpdateModel User {
        get => _user;
        set {
            if (Equals(_user, value))
                return;

            _user = value;
            NotifyOfPropertyChange(nameof(User));
        }
    }

    public async Task ChangeLog() {
        // Does nothing while an editing screen has not yet received its user.
        if (User is not null)
            await _windowManager.ShowDialogAsync(
                new ChangeLogViewModel("User", User.UserId, _httpClientFactory),
                null,
                SetOwnerToThis());
    }

    public async Task CloseWindow() {
        await TryCloseAsync();
    }

    public async Task ResetPassword() {
        // A null or empty string from the repository is treated as failure.
        var newPassword = await _userRepository.ResetPassword(User);

        if (string.IsNullOrEmpty(newPassword)) {
            NotificationHandler.ShowNotification(
                "Unable to Generate New Password",
                "See log for details.",
                NotificationType.Error,
                "UserDetailNotificationArea");

            return;
        }

        // Owning the dialog with this screen's window keeps it above the user detail screen while
        // the password is read.
        await _windowManager.ShowDialogAsync(
            new ConfirmationDialogViewModel(
                $"The password has been reset. The new password is: {newPassword}\r\n\n(The new password consists of the numbers 0-9 and the letters A-F only.)\r\n\nThe user should change their password once they log in with this temporary password.",
                "OK", string.Empty),
            null,
            SetOwnerToThis());
    }

    public async Task Save() {
        var valid = await ValidationHelper.Validate(_windowManager, new UserUpdateCreateValidator(), User);

        if (!valid)
            return;

        // _editing decides which repository call runs; both paths handle their own errors.
        if (_editing)
            await UpdateUser();
        else
            await CreateUser();
    }


    private async Task CreateUser() {
        try {
            var created = await _userRepository.Create(User);
            if (!created) {
                NotificationHandler.ShowNotification(
                    "Unable to Create User",
                    "See log for details.",
                    NotificationType.Error,
                    "UserDetailNotificationArea");

                return;
            }

            // Reached only when the repository reports success; AppException messages are shown,
            // other exceptions escape to the caller.
            await PublishAndClose();
        }
        catch (AppException ex) {
            NotificationHandler.ShowNotification("Unable to Create User", ex.Message, NotificationType.Error,
                "UserDetailNotificationArea");
        }
    }

    private void GetLocations() {
        // Fully qualified because this class's own Locations property would shadow the statically
        // imported AppState member; the shared list is placed in a new bindable collection for
        // this screen.
        Locations = new BindableCollection<LocationModel>(Dispatch.Static.AppState.Locations);
    }

    private async Task GetUser(int id) {
        try {
            // The setter raises change notification, so bindings fill in once the asynchronous
            // load ends; on AppException User stays unset.
            User = await _userRepository.Get(id);
        }
        catch (AppException ex) {
            NotificationHandler.ShowNotification("Unable to Load User", ex.Message, NotificationType.Error);
        }
    }

    private async Task PublishAndClose() {
        // Create and update both publish ActionType.Updated for Entity.User, and the event goes
        // out before the window closes.
        await _eventAggregator.PublishOnBackgroundThreadAsync(new AppEvent {
            Action = ActionType.Updated,
            Entity = Entity.User
        });

        await TryCloseAsync();
    }

    private dynamic SetOwnerToThis() {
        // Caliburn.Micro's window manager applies each property of this settings object to the new
        // window, here setting Owner.
        dynamic settings = new System.Dynamic.ExpandoObject();

        // Null when the view is not a Window, in which case the dialog gets no owner.
        settings.Owner = GetView() as System.Windows.Window;

        return settings;
    }

    private async Task UpdateUser() {
        try {
            var updated = await _userRepository.Update(User);

            // Same flow as CreateUser: false gives a generic message, while AppException shows its
            // own text.
            if (!updated) {
                NotificationHandler.ShowNotification(
                    "Unable to Update User",
                    "See log for details.",
                    NotificationType.Error,
                    "UserDetailNotificationArea");

                return;
            }

            await PublishAndClose();
        }
        catch (AppException ex) {
            NotificationHandler.ShowNotification("Unable to Update User", ex.Message, NotificationType.Error,
                "UserDetailNotificationArea");
        }
    }
}
