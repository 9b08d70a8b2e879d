/*
 * Opens the admin and tool screens from the main window. Each method builds a new view model from
 * the shared injected services and passes it to the Caliburn.Micro window manager, with settings
 * from SetOwnerToThis. Caller search and calendar open as modeless windows, and the rest open as
 * modal dialogs.
 */
using AutoMapper;
using Dispatch.Models;
using Dispatch.ViewModels.Account;
using Dispatch.ViewModels.Calendar;
using Dispatch.ViewModels.Manager;
using Dispatch.ViewModels.Reports;
using System;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows;
using Caliburn.Micro;
using Common.Classes;

namespace Dispatch.ViewModels
{
    public partial class MainViewModel : Screen, IHandle<AppEvent>, IHandle<ClientEvent>
    {
        public async Task ShowCallerAuthWindow()
        {
            // Modeless, so the main window stays usable while this one is open.
            await _windowManager.ShowWindowAsync(new AuthorizedCallersSearchViewModel(_windowManager, _eventAggregator, _mapper, _httpClientFactory), null, SetOwnerToThis());
        }

        public async Task ShowBatchTowPdf()
        {
            // Modal, so the await returns only after the dialog closes.
            await _windowManager.ShowDialogAsync(new BatchTowPdfViewModel(_httpClientFactory), null, SetOwnerToThis());
        }

        // ModifyImages and DispatchLog, from the piece MainViewModel.LookupTypes.cs that stays out
        public async Task ModifyImages()
        {
            await _windowManager.ShowDialogAsync(new PruneImagesViewModel(_httpClientFactory), null, SetOwnerToThis());
        }

        public async Task DispatchLog()
        {
            await _windowManager.ShowDialogAsync(new Reports.DispatchLogViewModel(_httpClientFactory), null, SetOwnerToThis());
        }

        public async Task ShowCalendarAsync()
        {
            // The calendar gets the window manager and event aggregator, so it can open further
            // windows and publish events.
            await _windowManager.ShowWindowAsync(new CalendarViewModel(_windowManager, _eventAggregator, _httpClientFactory), null, SetOwnerToThis());
        }
    }
}
