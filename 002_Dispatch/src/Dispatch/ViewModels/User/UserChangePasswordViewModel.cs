/*
 * Lets the signed-in user change a password. The view binds to User, and ChangePassword validates
 * it and sends it through UserRepository. On success the window closes and a success notification
 * appears; on failure the window stays open and shows the error in its own notification area.
 */
using Caliburn.Micro;
using Dispatch.Classes;
using Dispatch.Models.User;
using Dispatch.Services;
using Dispatch.Validation;
using System;
using System.Net.Http;
using System.Threading.Tasks;
using static Dispatch.Static.AppState;

namespace Dispatch.ViewModels.User;

public class UserChangePasswordViewModel : Screen {
    private readonly UserRepository _userRepository;
    private readonly IWindowManager _windowManager;
    /// <summary>
    /// Pre-filled with the signed-in user's location id from the shared Token, taken when the view
    /// model is created.
    /// </summary>
    private ChangePasswordModel _user = new() { Location = Token.User.LocationId };

    public UserChangePasswordViewModel(
        IWindowManager windowManager,
        IHttpClientFactory httpClientFactory) {
        _userRepository = new UserRepository(httpClientFactory);
        _windowManager = windowManager;
    }

    public ChangePasswordModel User {
        get => _user;
        set {
            if (Equals(_user, value))
                return;

            _user = value;
            NotifyOfPropertyChange(nameof(User));
        }
    }

    public async Task ChangePassword() {
        // When validation fails, the method returns here and no request is sent.
        var valid = await ValidationHelper.Validate(_windowManager, new UserChangePasswordValidator(), User);

        if (!valid)
            return;

        var result = await _userRepository.ChangePassword(User);

        // The window closes before the success notification is raised, and that notification names
        // no area, unlike the error below.
        if (result) {
            await TryCloseAsync();

            NotificationHandler.ShowNotification(
                "Success",
                "Password changed successfully.",
                Notification.Wpf.NotificationType.Success);
        }
        else {
            // A false result keeps the window open and reports in the named
            // ChangePasswordNotificationArea, so the fields can be corrected and submitted again.
            NotificationHandler.ShowNotification(
                "Unable to Change Password",
                "Make sure username and current password are correct.",
                Notification.Wpf.NotificationType.Error,
                "ChangePasswordNotificationArea");
        }
    }

    public async Task CloseWindow() {
        await TryCloseAsync();
    }
}
