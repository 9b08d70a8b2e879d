/*
 * Opens the main screen's secondary windows. Each method builds a new child view model from the
 * dependencies that this MainViewModel holds in its fields, then hands it to the Caliburn.Micro
 * window manager, which finds a matching view by convention. Every opener but ShowYardsWindow uses
 * ShowWindowAsync, so its window is modeless and the main screen stays usable. The third argument
 * on every call comes from SetOwnerToThis and is passed as the window settings. Nothing is cached,
 * so every call yields a separate instance with no state carried over from an earlier opening.
 */
using System;
using System.Windows;
using AutoMapper;
using AutoUpdaterDotNET;
using Caliburn.Micro;
using Common.Classes;
using Dispatch.Models;
using Dispatch.Services;
using Dispatch.ViewModels.Account;
using Dispatch.ViewModels.AccountClear;
using Dispatch.ViewModels.AccountUpdateNotification;
using Dispatch.ViewModels.Admin;
using Dispatch.ViewModels.Calendar;
using Dispatch.ViewModels.Cities;
using RoutingModels = Dispatch.Models.Routing;
using Dispatch.ViewModels.Document;
using Dispatch.ViewModels.DoNotTow;
using Dispatch.ViewModels.DoNotTowSearch;
using Dispatch.ViewModels.EmailLog;
using Dispatch.ViewModels.ExtendedStay;
using Dispatch.ViewModels.Form;
using Dispatch.ViewModels.Help;
using Dispatch.ViewModels.Location;
using Dispatch.ViewModels.Manager;
using Dispatch.ViewModels.MissingAddress;
using Dispatch.ViewModels.ELocate;
using Dispatch.ViewModels.OnProperty;
using Dispatch.ViewModels.Passes;
using Dispatch.ViewModels.PendingAccount;
using Dispatch.ViewModels.Police;
using Dispatch.ViewModels.PropertyManagement;
using Dispatch.ViewModels.RecurringTask;
using Dispatch.ViewModels.Reports;
using Dispatch.ViewModels.Signs;
using Dispatch.ViewModels.Tow;
using Dispatch.ViewModels.User;
using Dispatch.ViewModels.VisitorCalls;
using Dispatch.ViewModels.YardList;
using Dispatch.ViewModels.Yard;
using Refit;
using Microsoft.Extensions.DependencyInjection;

namespace Dispatch.ViewModels
{
    public partial class MainViewModel
        : Screen,
            IHandle<AppEvent>,
            IHandle<ClientEvent>
    {
        /// <summary>
        /// Like every opener below, this is async void: no caller can observe the task. An
        /// exception from the constructor or from ShowWindowAsync is raised on the synchronization
        /// context the method started on rather than returned to the caller.
        /// </summary>
        private async void ShowSendFormsWindow()
        {
            // The null second argument is the Caliburn.Micro view context, and null selects the
            // model's default view rather than an alternate one.
            await _windowManager.ShowWindowAsync(new SendFormViewModel(_windowManager, _eventAggregator), null, SetOwnerToThis());
        }

        private async void ShowSendMessageWindow()
        {
            // Constructor argument lists differ from one view model to the next in both content
            // and order. The openers share only the call shape, so a change to one child's
            // constructor touches only its own opener.
            await _windowManager.ShowWindowAsync(new SendMessageViewModel(_windowManager, _eventAggregator, _mapper, _httpClientFactory), null, SetOwnerToThis());
        }

        private async void ShowUserLocationsWindow()
        {
            // UserLocationsViewModel takes _refitClient rather than the mapper and HTTP client
            // factory pair that most windows here receive.
            await _windowManager.ShowWindowAsync(new UserLocationsViewModel(_windowManager, _refitClient), null, SetOwnerToThis());
        }

        /// <summary>
        /// The event aggregator is passed before the window manager here, the reverse of most
        /// openers, to match AccountClearViewModel's constructor order.
        /// </summary>
        private async void ClearAccountSearchWindow()
        {
            await _windowManager.ShowWindowAsync(new AccountClearViewModel(_eventAggregator, _windowManager, _resultClient), null, SetOwnerToThis());
        }

        private async void ShowAccountsWindow()
        {
            await _windowManager.ShowWindowAsync(new AccountsViewModel(_windowManager, _eventAggregator, _mapper, _httpClientFactory), null, SetOwnerToThis());
        }

        private async void ShowAccountsToClearWindow()
        {
            // AccountsClearViewModel is a different type from the AccountClearViewModel opened by
            // ClearAccountSearchWindow, and the two names differ by one letter. Confirm which type
            // a caller means before editing either opener.
            await _windowManager.ShowWindowAsync(new AccountsClearViewModel(_eventAggregator, _windowManager), null, SetOwnerToThis());
        }

        /// <summary>
        /// Inside a new expression the name is looked up only as a type. So new
        /// AccountsReportViewModel creates the view model class rather than referring to this
        /// method of the same name, and the same holds for every later opener named after its type.
        /// </summary>
        private async void AccountsReportViewModel()
        {
            await _windowManager.ShowWindowAsync(new AccountsReportViewModel(_windowManager, _eventAggregator, _resultClient), null, SetOwnerToThis());
        }

        private async void AccountsWithVisitorsReportViewModel()
        {
            await _windowManager.ShowWindowAsync(new AccountsWithVisitorsViewModel(_eventAggregator, _windowManager, _resultClient), null, SetOwnerToThis());
        }

        private async void TowsReportViewModel()
        {
            await _windowManager.ShowWindowAsync(new TowsByAccountViewModel(_windowManager, _eventAggregator, _mapper, _httpClientFactory), null, SetOwnerToThis());
        }

        /// <summary>
        /// AccountUpdateNotificationViewModel gets the widest dependency set in this file: _client
        /// and _resultClient along with the window manager, event aggregator, mapper and HTTP
        /// client factory. ResidentSearchViewModel is the only other opener handed those same six,
        /// in the same order.
        /// </summary>
        private async void AccountUpdateNotificationViewModel()
        {
            await _windowManager.ShowWindowAsync(new AccountUpdateNotificationViewModel(_windowManager, _eventAggregator, _client, _resultClient, _mapper, _httpClientFactory), null, SetOwnerToThis());
        }

        private async void AuthorizedCallersSearchViewModel()
        {
            await _windowManager.ShowWindowAsync(new AuthorizedCallersSearchViewModel(_windowManager, _eventAggregator, _mapper, _httpClientFactory), null, SetOwnerToThis());
        }

        private async void BatchTowPdfViewModel()
        {
            await _windowManager.ShowWindowAsync(new BatchTowPdfViewModel(_windowManager, _eventAggregator), null, SetOwnerToThis());
        }

        private async void CalendarViewModel()
        {
            await _windowManager.ShowWindowAsync(new CalendarViewModel(_windowManager, _eventAggregator), null, SetOwnerToThis());
        }

        private async void CallsByAccountViewModel()
        {
            await _windowManager.ShowWindowAsync(new CallsByAccountViewModel(_windowManager, _eventAggregator, _mapper, _httpClientFactory), null, SetOwnerToThis());
        }

        private async void CitiesViewModel()
        {
            await _windowManager.ShowWindowAsync(new CitiesViewModel(_windowManager, _eventAggregator, _resultClient), null, SetOwnerToThis());
        }

        private async void DeletedRecordsViewModel()
        {
            await _windowManager.ShowWindowAsync(new DeletedRecordsViewModel(_windowManager, _eventAggregator, _mapper, _httpClientFactory), null, SetOwnerToThis());
        }

        private async void AccountDocumentLogViewModel()
        {
            // AccountDocumentLogViewModel is the only child here given both _refitClient and
            // _resultClient.
            await _windowManager.ShowWindowAsync(new AccountDocumentLogViewModel(_windowManager, _eventAggregator, _refitClient, _resultClient), null, SetOwnerToThis());
        }

        private async void DoNotTowViewModel()
        {
            await _windowManager.ShowWindowAsync(new DoNotTowViewModel(_windowManager, _eventAggregator, _mapper, _httpClientFactory), null, SetOwnerToThis());
        }

        private async void DoNotTowSearchViewModel()
        {
            await _windowManager.ShowWindowAsync(new DoNotTowSearchViewModel(_windowManager, _eventAggregator, _mapper, _httpClientFactory), null, SetOwnerToThis());
        }

        private async void DriverTotalsViewModel()
        {
            await _windowManager.ShowWindowAsync(new DriverTotalsViewModel(_windowManager, _eventAggregator, _mapper, _httpClientFactory), null, SetOwnerToThis());
        }

        private async void ELocateSearchViewModel()
        {
            // ELocateSearchViewModel, like several openers here, receives only the window manager
            // and event aggregator, with no HTTP client factory, mapper or API client passed in.
            await _windowManager.ShowWindowAsync(new ELocateSearchViewModel(_windowManager, _eventAggregator), null, SetOwnerToThis());
        }

        private async void EmailLogViewModel()
        {
            await _windowManager.ShowWindowAsync(new EmailLogViewModel(_windowManager, _eventAggregator, _mapper, _httpClientFactory), null, SetOwnerToThis());
        }

        private async void EmailAddressSearchViewModel()
        {
            await _windowManager.ShowWindowAsync(new EmailAddressSearchViewModel(_windowManager, _eventAggregator, _mapper, _httpClientFactory), null, SetOwnerToThis());
        }

        private async void EmployeesViewModel()
        {
            await _windowManager.ShowWindowAsync(new EmployeesViewModel(_windowManager, _eventAggregator), null, SetOwnerToThis());
        }

        private async void ExtendedStayViewModel()
        {
            // ExtendedStayViewModel takes _client last, after the mapper and HTTP client factory.
            // The two six-argument openers pass _client third, so argument positions cannot be
            // copied between these calls.
            await _windowManager.ShowWindowAsync(new ExtendedStayViewModel(_windowManager, _eventAggregator, _mapper, _httpClientFactory, _client), null, SetOwnerToThis());
        }

        private async void FormsViewModel()
        {
            await _windowManager.ShowWindowAsync(new FormsViewModel(_windowManager, _eventAggregator, _refitClient), null, SetOwnerToThis());
        }

        private async void GlobalSettingsViewModel()
        {
            // GlobalSettingsViewModel and LocalSettingsViewModel receive the same five
            // dependencies in the same order. They are still separate instances, so opening both
            // gives two independent windows.
            await _windowManager.ShowWindowAsync(new GlobalSettingsViewModel(_windowManager, _eventAggregator, _mapper, _httpClientFactory, _refitClient), null, SetOwnerToThis());
        }

        private async void HelpViewModel()
        {
            // HelpViewModel is handed only the window manager; it is not given the event
            // aggregator that every other opener in this file passes.
            await _windowManager.ShowWindowAsync(new HelpViewModel(_windowManager), null, SetOwnerToThis());
        }

        private async void LocalSettingsViewModel()
        {
            await _windowManager.ShowWindowAsync(new LocalSettingsViewModel(_windowManager, _eventAggregator, _mapper, _httpClientFactory, _refitClient), null, SetOwnerToThis());
        }

        private async void LocationsViewModel()
        {
            await _windowManager.ShowWindowAsync(new LocationsViewModel(_windowManager, _eventAggregator), null, SetOwnerToThis());
        }

        private async void MissingAddressesViewModel()
        {
            await _windowManager.ShowWindowAsync(new MissingAddressesViewModel(_windowManager, _eventAggregator, _mapper, _httpClientFactory), null, SetOwnerToThis());
        }

        private async void AccountsOnHoldViewModel()
        {
            await _windowManager.ShowWindowAsync(new AccountsOnHoldViewModel(_windowManager, _eventAggregator, _mapper, _httpClientFactory), null, SetOwnerToThis());
        }

        private async void OnPropertiesViewModel()
        {
            await _windowManager.ShowWindowAsync(new OnPropertiesViewModel(_windowManager, _eventAggregator, _mapper, _httpClientFactory), null, SetOwnerToThis());
        }

        private async void PassViewModel()
        {
            await _windowManager.ShowWindowAsync(new PassViewModel(_windowManager, _eventAggregator, _mapper, _httpClientFactory), null, SetOwnerToThis());
        }

        private async void PendingAccountsViewModel()
        {
            await _windowManager.ShowWindowAsync(new PendingAccountsViewModel(_windowManager, _eventAggregator), null, SetOwnerToThis());
        }

        private async void PoliceDeptsViewModel()
        {
            await _windowManager.ShowWindowAsync(new PoliceDeptsViewModel(_windowManager, _eventAggregator, _resultClient), null, SetOwnerToThis());
        }

        private async void PropertyManagementViewModel()
        {
            // PropertyManagementViewModel and RecurringTasksViewModel both place _resultClient
            // before the mapper and HTTP client factory, unlike ResidentSearchViewModel, which
            // places it after _client.
            await _windowManager.ShowWindowAsync(new PropertyManagementViewModel(_windowManager, _eventAggregator, _resultClient, _mapper, _httpClientFactory), null, SetOwnerToThis());
        }

        private async void RecurringTasksViewModel()
        {
            await _windowManager.ShowWindowAsync(new RecurringTasksViewModel(_windowManager, _eventAggregator, _resultClient, _mapper, _httpClientFactory), null, SetOwnerToThis());
        }

        private async void ResidentSearchViewModel()
        {
            await _windowManager.ShowWindowAsync(new ResidentSearchViewModel(_windowManager, _eventAggregator, _client, _resultClient, _mapper, _httpClientFactory), null, SetOwnerToThis());
        }

        private async void SentFormsViewModel()
        {
            await _windowManager.ShowWindowAsync(new SentFormsViewModel(_windowManager, _eventAggregator), null, SetOwnerToThis());
        }

        private async void ShiftReportViewModel()
        {
            await _windowManager.ShowWindowAsync(new ShiftReportViewModel(_windowManager, _eventAggregator, _resultClient), null, SetOwnerToThis());
        }

        private async void SignsViewModel()
        {
            await _windowManager.ShowWindowAsync(new SignsViewModel(_windowManager, _eventAggregator, _refitClient), null, SetOwnerToThis());
        }

        private async void SystemLogsViewModel()
        {
            await _windowManager.ShowWindowAsync(new SystemLogsViewModel(_windowManager, _eventAggregator, _mapper, _httpClientFactory), null, SetOwnerToThis());
        }

        private async void ShowYardsWindow()
        {
            // The only modal opener. ShowDialogAsync completes when the yards dialog closes and
            // returns its dialog result, which is discarded here. Until then, WPF keeps the
            // application's other windows from taking input.
            await _windowManager.ShowDialogAsync(new YardsViewModel(_windowManager, _eventAggregator, _mapper, _httpClientFactory), null, SetOwnerToThis());
        }

        private async void ShowYardListsWindow()
        {
            // The yard lists window is shown modeless, unlike the yards dialog above. It can stay
            // open beside the main screen and beside windows from the other openers.
            await _windowManager.ShowWindowAsync(new YardListsViewModel(_windowManager, _eventAggregator, _mapper, _httpClientFactory), null, SetOwnerToThis());
        }
    }
}
