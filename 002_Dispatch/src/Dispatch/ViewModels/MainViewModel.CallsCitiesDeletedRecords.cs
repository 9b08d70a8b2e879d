/*
 * Opens three secondary screens, each with a new view model built from this class's shared
 * services. The calls-by-account screen opens as a separate window; the cities and deleted-records
 * screens open as dialogs.
 */
using System;
using System.Net.Http;
using System.Runtime.ExceptionServices;
using System.Threading.Tasks;
using AutoMapper;
using Caliburn.Micro;
using Common.Classes;
using Dispatch.Models;
using Dispatch.ViewModels.Cities;
using Dispatch.ViewModels.Manager;
using Dispatch.ViewModels.Reports;
using Dispatch.ViewModels.VisitorCalls;
using Dispatch.Views;
using Microsoft.Win32;
using QuestPDF.Fluent;
using QuestPDF.Infrastructure;

namespace Dispatch.ViewModels;

public partial class MainViewModel : Screen, IHandle<AppEvent>, IHandle<ClientEvent>
{
    private async Task OpenCallsByAccount()
    {
        // Caliburn's ShowWindowAsync opens the window non-modally, so the main window stays usable
        // while it is open.
        await _windowManager.ShowWindowAsync(new CallsByAccountViewModel(_windowManager, _mapper, _eventAggregator, _httpClientFactory), null, SetOwnerToThis());
    }

    private async Task OpenCities()
    {
        // Modal dialog: the awaited task completes only after the dialog closes.
        await _windowManager.ShowDialogAsync(new CitiesViewModel(_windowManager, _eventAggregator, _httpClientFactory), null, SetOwnerToThis());
    }

    private async Task OpenRecoveredDeletedRecords()
    {
        // This view model gets only the HTTP client factory, unlike the other two screens.
        await _windowManager.ShowDialogAsync(new DeletedRecordsViewModel(_httpClientFactory), null, SetOwnerToThis());
    }
}
