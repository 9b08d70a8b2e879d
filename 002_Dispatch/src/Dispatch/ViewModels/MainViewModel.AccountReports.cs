/*
 * Opens account-related windows from the main screen. Each method builds a new view model from the
 * shared mapper, HTTP client factory or event aggregator, and hands it to the Caliburn window
 * manager with the settings from SetOwnerToThis. The account clearing window is modeless, and both
 * reports open as modal dialogs.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows;
using AutoMapper;
using Caliburn.Micro;
using Common.Classes;
using Dispatch.Models;
using Dispatch.Services;
using Dispatch.ViewModels.Account;
using Dispatch.ViewModels.AccountClear;
using Dispatch.ViewModels.Location;
using Dispatch.ViewModels.Reports;

namespace Dispatch.ViewModels
{
    using AccountsViewModel = Account.AccountsViewModel;


    public partial class MainViewModel : Screen, IHandle<AppEvent>, IHandle<ClientEvent>
    {
        #region Private Methods

        private async System.Threading.Tasks.Task AccountClearAsync()
        {
            // ShowWindowAsync opens this window modeless, so the main window stays usable. Only
            // this view model gets the event aggregator.
            await _windowManager.ShowWindowAsync(new AccountsClearViewModel(_eventAggregator, _httpClientFactory), null,
                SetOwnerToThis());
        }

        private async System.Threading.Tasks.Task OpenAccountsReportAsync()
        {
            // Each call builds a new view model, so every report opens with fresh state. The null
            // argument passes no context.
            await _windowManager.ShowDialogAsync(new AccountsReportViewModel(_mapper, _httpClientFactory), null,
                SetOwnerToThis());
        }

        private async System.Threading.Tasks.Task OpenAccountsWithVisitorsAsync()
        {
            // Opens as a modal dialog, the same way as the accounts report.
            await _windowManager.ShowDialogAsync(new AccountsWithVisitorsViewModel(_mapper, _httpClientFactory), null,
                SetOwnerToThis());
        }

        #endregion
    }
}
