/*
 * Opens three auxiliary screens from the main view model: a modal driver-totals dialog, plus
 * ELocate search and email-log windows that stay non-modal. Each builds a fresh view model from
 * shared services and passes SetOwnerToThis() settings.
 */
using System;
using System.Security.Principal;
using System.Threading.Tasks;
using System.Windows;
using Caliburn.Micro;
using Common.Classes;
using Dispatch.Classes;
using Dispatch.Models;
using Dispatch.ViewModels.Account;
using Dispatch.ViewModels.EmailLog;
using Dispatch.ViewModels.Tow;
using Dispatch.ViewModels.ELocate;

namespace Dispatch.ViewModels
{
    public partial class MainViewModel : Screen, IHandle<AppEvent>, IHandle<ClientEvent>
    {
        private async void ShowDriverTotals(object _)
        {
            // ShowDialogAsync blocks this handler until the dialog closes, so the main window
            // stays unusable meanwhile.
            await _windowManager!.ShowDialogAsync(new DriverTotalsViewModel(_httpClientFactory), null, SetOwnerToThis());
        }

        private async Task ShowELocate(object _)
        {
            // ShowWindowAsync returns once the window is shown, so repeated calls open separate
            // search windows.
            await _windowManager!.ShowWindowAsync(new ELocateSearchViewModel(_windowManager, _eventAggregator, _mapper, _httpClientFactory), null, SetOwnerToThis());
        }

        private async Task ShowEmailLog(object _)
        {
            await _windowManager!.ShowWindowAsync(new EmailLogViewModel(_windowManager, _httpClientFactory), null, SetOwnerToThis());
        }
    }
}
