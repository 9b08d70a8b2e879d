/*
 * Lets the user preview and save a theme color. The constructor loads the available colors and
 * starts the selection at the signed-in user's stored color. SetThemeColor applies the selection
 * live without saving it, and Cancel puts the stored color back before closing. SaveAsync sends
 * the selection through the repository and closes only when that succeeds.
 */
using System.Net.Http;
using Caliburn.Micro;
using Dispatch.Classes;
using Dispatch.Exceptions;
using Dispatch.Services;
using Dispatch.Static;
using Notification.Wpf;

namespace Dispatch.ViewModels.User;

internal class UserThemeViewModel : Screen
{
    private readonly IHttpClientFactory _httpClientFactory;
    private readonly UserRepository _userRepository;
    private string _selectedColor;
    private BindableCollection<ThemeColor> _themeColors;

    public UserThemeViewModel(IHttpClientFactory httpClientFactory)
    {
        ThemeColors = new BindableCollection<ThemeColor>(Theme.GetThemeColors());
        // The selection starts at the color stored on the token's user, which is also the color
        // Cancel restores.
        SelectedColor = AppState.Token.User.ThemeColor;
        _httpClientFactory = httpClientFactory;
        _userRepository = new UserRepository(httpClientFactory);
    }

    public string SelectedColor
    {
        get => _selectedColor;
        set
        {
            // An ordinal match with the current value returns early, so setting the same color
            // raises no change notification.
            if (string.Equals(_selectedColor, value, StringComparison.Ordinal)) return;
            _selectedColor = value;
            NotifyOfPropertyChange(nameof(SelectedColor));
        }
    }

    public BindableCollection<ThemeColor> ThemeColors
    {
        get => _themeColors;
        set
        {
            if (Equals(_themeColors, value)) return;
            _themeColors = value;
            NotifyOfPropertyChange(nameof(ThemeColors));
        }
    }

    public async Task Cancel()
    {
        // The stored color is reapplied first because SetThemeColor may have changed the live
        // theme to an unsaved preview.
        Theme.ChangeTheme(AppState.Token.User.ThemeColor, false);
        await TryCloseAsync();
    }

    public async Task SaveAsync()
    {
        // The window stays open when saving returns false or fails, so the user can retry or
        // cancel.
        if (await TrySaveTheme()) await TryCloseAsync();
    }

    public void SetThemeColor()
    {
        Theme.ChangeTheme(SelectedColor, false);
    }

    private async Task<bool> TrySaveTheme()
    {
        try
        {
            // An AppException is shown as an error notification and gives false; any other
            // exception propagates to the caller.
            return await _userRepository.SetTheme(AppState.CurrentUser.UserId, SelectedColor);
        }
        catch (AppException e)
        {
            NotificationHandler.ShowNotification("Unable to Save theme", e.Message, NotificationType.Error);
        }

        return false;
    }
}
