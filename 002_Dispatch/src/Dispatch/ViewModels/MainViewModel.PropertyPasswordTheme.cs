/*
 * Opens the property-management and theme windows non-modally and the password-change window as a
 * modal dialog. Each call builds a new view model from the shared window manager, HTTP client
 * factory and, for property management, event aggregator, and passes SetOwnerToThis() as the
 * window settings.
 */
using Caliburn.Micro;
using Common.Classes;
using Dispatch.Models;
using Dispatch.ViewModels.Calendar;
using Dispatch.ViewModels.Checklist;
using Dispatch.ViewModels.Document;
using Dispatch.ViewModels.PropertyManagement;
using Dispatch.ViewModels.User;
using Microsoft.AspNetCore.SignalR.Client;
using System.Threading.Tasks;
using MaterialDesignThemes.Wpf;

namespace Dispatch.ViewModels
{
    public partial class MainViewModel : Screen,
        IHandle<AppEvent>,
        IHandle<ClientEvent>
    {
        public async Task OpenPropertyManagement()
        {
            await _windowManager.ShowWindowAsync(new PropertyManagementViewModel(_windowManager, _eventAggregator, _httpClientFactory, true), null, SetOwnerToThis());
        }

        public async Task ChangePassword()
        {
            // ShowDialogAsync is modal, so this task completes only when the password dialog
            // closes.
            await _windowManager.ShowDialogAsync(new UserChangePasswordViewModel(_windowManager, _httpClientFactory), null, SetOwnerToThis());
        }

        public async Task OpenUserTheme()
        {
            await _windowManager.ShowWindowAsync(new UserThemeViewModel(_httpClientFactory), null, SetOwnerToThis());
        }
    }
}
