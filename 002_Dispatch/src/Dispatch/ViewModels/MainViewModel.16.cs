using AutoMapper;
using Caliburn.Micro;
using Common.Classes;
using Common.Constants;
using Common.DTOs;
using Common.DotNetCommunication;
using Common.Dtos.Incidents;
using Common.Dtos.Mail;
using Common.DTOs.Tow;
using Common.Extensions;
using Common.StaticCache;
using Dispatch.LogData;
using Dispatch.Models;
using Dispatch.Service;
using Dispatch.ViewModels.Admin;
using Dispatch.ViewModels.Incidents;
using Dispatch.ViewModels.Maintenance;
using Dispatch.ViewModels.Mutual;
using Dispatch.ViewModels.Prod;
using Dispatch.ViewModels.Reports;
using Dispatch.ViewModels.Signs;
using Dispatch.ViewModels.Tow;
using MaterialDesignThemes.Wpf;
using System;
using System.Net.Http;
using System.Threading.Tasks;
using static Common.Constants.ReportConstant;
using Common.Dtos.GoManual;
using Common.DTOs.Public;
using Common.Dtos.Intersections;
using Dispatch.ViewModels.Admin.Settings;
using Dispatch.ViewModels.DmsManager;
using Dispatch.ViewModels.GoManual;
using CommandResult = Common.DotNetCommunication.CommandResult;
using Dispatch.ViewModels.Reports.Traffic;
using System.Windows.Threading;
using Notification.Wpf;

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
            if (tow != null)
            {
                await _windowManager.ShowWindowAsync(new TowDetailViewModel(tow.TowId, _windowManager, _eventAggregator, _mapper, _httpClientFactory), null, SetOwnerToThis());
            }
        }
    }
}
