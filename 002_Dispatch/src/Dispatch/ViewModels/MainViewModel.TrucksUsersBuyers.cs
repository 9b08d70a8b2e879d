/*
 * Handles three menu commands by building a new view model from the shared injected services and
 * handing it to the window manager, with no context and the settings from SetOwnerToThis. The
 * truck command opens a modal dialog; the user and vehicle buyer commands open modeless windows.
 */
using Caliburn.Micro;
using Common;
using Common.Classes;
using Dispatch.Models;
using Dispatch.ViewModels.Truck;
using Dispatch.ViewModels.User;
using Dispatch.ViewModels.VehicleBuyer;
using Dispatch.ViewModels.Yard;
using Dispatch.Views;
using Notification.Wpf;
using Notification.Wpf.Classes;
using Notification.Wpf.Controls;
using Notification.Wpf.Views;
using Refit;
using System;
using System.Net.Http;
using System.Security.Cryptography;
using System.Threading.Tasks;
using System.Windows;

namespace Dispatch.ViewModels
{
    public partial class MainViewModel : Screen,
     IHandle<AppEvent>,
     IHandle<ClientEvent>
    {
        private async System.Threading.Tasks.Task MenuTruck()
        {
            // ShowDialogAsync makes this a modal dialog, so the task completes only when it
            // closes; only this view model also receives _mapper.
            await _windowManager.ShowDialogAsync(new TruckAssignViewModel(_windowManager, _eventAggregator, _mapper, _httpClientFactory), null, SetOwnerToThis());
        }

        private async System.Threading.Tasks.Task MenuUser()
        {
            // ShowWindowAsync opens a modeless window, and each call creates a separate instance.
            await _windowManager.ShowWindowAsync(new UsersViewModel(_windowManager, _eventAggregator, _httpClientFactory), null, SetOwnerToThis());
        }

        private async System.Threading.Tasks.Task MenuVehicleBuyer()
        {
            await _windowManager.ShowWindowAsync(new VehicleBuyersViewModel(_windowManager, _eventAggregator, _httpClientFactory), null, SetOwnerToThis());
        }
    }
}
