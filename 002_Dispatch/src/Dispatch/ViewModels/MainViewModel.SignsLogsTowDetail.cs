/*
 * Opens the signs, system logs and tow detail windows through the shared window manager, building
 * a new view model on each call from the injected services and passing the window settings
 * returned by SetOwnerToThis.
 */
using AutoMapper;
using Caliburn.Micro;
using Common.Classes;
using Common.DTOs;
using Common.DTOs.Tow;
using Common.Extensions;
using Dispatch.Models;
using Dispatch.ViewModels.Admin;
using Dispatch.ViewModels.Reports;
using Dispatch.ViewModels.Signs;
using Dispatch.ViewModels.Tow;
using System;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows.Threading;
using Notification.Wpf;
using MaterialDesignThemes.Wpf;

namespace Dispatch.ViewModels
{
    public partial class MainViewModel : Screen, IHandle<AppEvent>, IHandle<ClientEvent>
    {
        public async Task ShowSigns()
        {
            await _windowManager.ShowWindowAsync(new SignsViewModel(_windowManager, _eventAggregator, _mapper, _httpClientFactory), null, SetOwnerToThis());
        }

        public async Task ShowLogs()
        {
            await _windowManager.ShowWindowAsync(new SystemLogsViewModel(_windowManager, _eventAggregator, _httpClientFactory), null, SetOwnerToThis());
        }

        public async Task ShowTowDetails(TowListDto tow)
        {
            // A null selection opens nothing; only the tow's TowId is handed to the detail view
            // model, not the list row itself.
            if (tow != null)
            {
                await _windowManager.ShowWindowAsync(new TowDetailViewModel(tow.TowId, _windowManager, _eventAggregator, _mapper, _httpClientFactory), null, SetOwnerToThis());
            }
        }
    }
}
