/*
 * Opens the resident search, sent forms and shift report screens as modal dialogs, with window
 * settings from SetOwnerToThis(). Each new view model gets the shared window manager and HTTP
 * client factory; the resident search and shift report also get the event aggregator and mapper.
 */
using AutoUpdaterDotNET;
using Caliburn.Micro;
using Common.Classes;
using Microsoft.AspNetCore.SignalR.Client;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Http;
using Notification.Wpf;
using System.Net.Http; // For IHttpClientFactory
using System.Threading.Tasks;
using System.Windows;
using ILogger = NLog.ILogger;
using System.Windows.Threading;
using Dispatch.Classes;
using Dispatch.Models;
using Dispatch.ViewModels.VisitorCalls;
using Dispatch.ViewModels.Reports;
using Dispatch.ViewModels.Form;
using MaterialDesignThemes.Wpf;

namespace Dispatch.ViewModels;

public partial class MainViewModel : Screen, IHandle<AppEvent>, IHandle<ClientEvent>
{
    private async Task SearchResidents(int type)
    {
        // Awaiting ShowDialogAsync keeps this task pending until the search dialog closes.
        await _windowManager.ShowDialogAsync(new ResidentSearchViewModel(_windowManager, _eventAggregator, _mapper, _httpClientFactory), null, SetOwnerToThis());
    }

    private async Task SentForm()
    {
        await _windowManager.ShowDialogAsync(new SentFormsViewModel(_windowManager, _httpClientFactory), null, SetOwnerToThis());
    }
    private async Task ShiftReport(int type)
    {
        // The int is cast straight to ShiftReportType, so a number with no named enum member still
        // passes through as that raw value.
        await _windowManager.ShowDialogAsync(new ShiftReportViewModel((ShiftReportType)type, _windowManager, _eventAggregator, _mapper, _httpClientFactory), null, SetOwnerToThis());
    }
}
