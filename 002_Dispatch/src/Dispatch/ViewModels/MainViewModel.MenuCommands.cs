using AutoMapper;
using Caliburn.Micro;
using Common.Classes;
using Common.DTOs.Tow;
using Common.DTOs.Visitor;
using Dispatch.Classes;
using Dispatch.Exceptions;
using Dispatch.Models;
using Dispatch.Services;
using Dispatch.ViewModels.Testing;
using Dispatch.ViewModels.Account;
using Dispatch.ViewModels.AccountClear;
using Dispatch.ViewModels.AccountUpdateNotification;
using Dispatch.ViewModels.Admin;
using Dispatch.ViewModels.Calendar;
using Dispatch.ViewModels.Cities;
using Dispatch.ViewModels.Document;
using Dispatch.ViewModels.DoNotTowSearch;
using Dispatch.ViewModels.ELocate;
using Dispatch.ViewModels.EmailLog;
using Dispatch.ViewModels.ExtendedStay;
using Dispatch.ViewModels.Form;
using Dispatch.ViewModels.Help;
using Dispatch.ViewModels.Location;
using Dispatch.ViewModels.Manager;
using Dispatch.ViewModels.MissingAddress;
using Dispatch.ViewModels.OnProperty;
using Dispatch.ViewModels.Passes;
using Dispatch.ViewModels.PendingAccount;
using Dispatch.ViewModels.Police;
using Dispatch.ViewModels.PropertyManagement;
using Dispatch.ViewModels.RecurringTask;
using Dispatch.ViewModels.Reports;
using Dispatch.ViewModels.Signs;
using Dispatch.ViewModels.Tow;
using Dispatch.ViewModels.TowOnSight;
using Dispatch.ViewModels.TowRequest;
using Dispatch.ViewModels.Truck;
using Dispatch.ViewModels.User;
using Dispatch.ViewModels.VehicleBuyer;
using Dispatch.ViewModels.VehicleProcessing;
using Dispatch.ViewModels.VisitorCalls;
using Dispatch.ViewModels.Yard;
using Dispatch.ViewModels.YardList;
using Microsoft.AspNetCore.SignalR.Client;
using Newtonsoft.Json;
using Notification.Wpf;
using Refit;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;

namespace Dispatch.ViewModels;
public partial class MainViewModel : Screen, IHandle<AppEvent>, IHandle<ClientEvent>
{
    private NLog.ILogger Log => _logger;

    public async Task SendForm()
    {
        var result = await _windowManager.ShowDialogAsync(new SendFormViewModel(_eventAggregator, _httpClientFactory));

        if (result == true)
        {
            NotificationHandler.ShowNotification("Forms Sent", "Forms have been sent", NotificationType.Notification, null, 5000);
        }
    }

    public async Task SendMessage()
    {
        var result = await _windowManager.ShowDialogAsync(new SendMessageViewModel(_eventAggregator));

        if (result == true)
        {
            NotificationHandler.ShowNotification("Message Sent", "Message has been sent", NotificationType.Notification, null, 5000);
        }
    }

    public async Task SetDefaultLocations()
    {
        Log.Info("User selected set default locations menu item");

        var pathEntryId = await CreatePathEntry(1, Environment.MachineName);

        if (pathEntryId > 0)
        {
            var vm = new UserLocationsViewModel(_eventAggregator, _httpClientFactory);
            var result = (bool?)await _windowManager.ShowDialogAsync(vm);
        }
    }

    public async Task SetFilter(int status)
    {
        _filter = status;
        await GetTows();
    }

    public async Task ShowAccountClear()
    {
        await _windowManager.ShowDialogAsync(new AccountClearViewModel(_windowManager, _eventAggregator, _httpClientFactory));
    }

    public async Task ShowAccounts()
    {
        AccountsViewModel vm = new(_windowManager, _eventAggregator, _mapper, _logger, _httpClientFactory);

        var result = await _windowManager.ShowDialogAsync(vm);
#if NOT_IN_SOURCE // AccountSearchModalViewModel's SelectedAccount: the accounts screen opens the account it lists itself
        if (result == true)
        {
            AppEvent appEvent = new()
            {
                Action = ActionType.AccountSelected,
                Entity = Entity.Account,
                Item = vm.SelectedAccount
            };

            await _eventAggregator.PublishOnBackgroundThreadAsync(appEvent);
        }
#endif
    }

    public async Task ShowAccountsClear()
    {
        AccountsClearViewModel vm = new(_eventAggregator, _httpClientFactory);

        await _windowManager.ShowDialogAsync(vm);
    }

    public async Task ShowAccountsReport()
    {
        AccountsReportViewModel vm = new(_mapper, _httpClientFactory);

        var result = await _windowManager.ShowDialogAsync(vm);
    }

    public async Task ShowAccountsWithVisitors()
    {
        await _windowManager.ShowDialogAsync(new AccountsWithVisitorsViewModel(_mapper, _httpClientFactory));
    }

    public async Task ShowAccountTotals()
    {
        Log.Info("User selected account total report");

        AccountsReportViewModel vm = new(_mapper, _httpClientFactory);

        var result = await _windowManager.ShowDialogAsync(vm);
    }

    public async Task ShowAccountUpdates()
    {
        AccountUpdateNotificationViewModel vm = new(_eventAggregator, _windowManager, _mapper, _httpClientFactory);

        var result = await _windowManager.ShowDialogAsync(vm);
    }

    public async Task ShowAddVins()
    {
        await _windowManager.ShowDialogAsync(new AddVinsViewModel());
    }

    public async Task ShowAuthorizedCallersSearch()
    {
        Log.Info("User selected authorized callers");

        await _windowManager.ShowDialogAsync(new AuthorizedCallersSearchViewModel(_windowManager, _eventAggregator, _mapper, _httpClientFactory));
    }

#if REPEAT // ShowBatchTowPdf in MainViewModel.AdminTools.cs opens BatchTowPdfViewModel; PdfConverter is not in source
    public async Task ShowBatchTowPdf()
    {
        var ofd = new Microsoft.Win32.OpenFileDialog
        {
            Title = "Select Tow List",
            Filter = "Common Text Delimited File (*.csv) | *.csv",
            DefaultExt = ".csv"
        };

        if (ofd.ShowDialog() == false)
        {
            return;
        }

        NotificationHandler.ShowNotification("Processing", "Processing tow list", NotificationType.Notification, null, 5000);

        var pdfConverter = new PdfConverter();
        List<string> files;

        try
        {
            files = await Task.Run(() => pdfConverter.ConvertBatchTows(ofd.FileName));
        }
        catch (AppException ex)
        {
            NotificationHandler.ShowNotification("Error Processing File", ex.Message, NotificationType.Error, null, -1);
            return;
        }

        NotificationHandler.ShowNotification("Finished", $"Processing complete, {files.Count} tows found and processed", NotificationType.Information, null, 10000);

        if (files.Count > 0)
        {
            var fi = new FileInfo(files[0]);
            var argument = "/select, \"" + fi.FullName + "\"";
            Process.Start("explorer.exe", argument);
        }
    }
#endif

    public async Task ShowCalendar()
    {
        await _windowManager.ShowDialogAsync(new CalendarViewModel(_windowManager, _eventAggregator, _httpClientFactory));
    }

    public async Task ShowCallsByAccount()
    {
        await _windowManager.ShowDialogAsync(new CallsByAccountViewModel(_windowManager, _mapper, _eventAggregator, _httpClientFactory));
    }

    public async Task ShowCities()
    {
        Log.Info("User selected cities");

        await _windowManager.ShowDialogAsync(new CitiesViewModel(_windowManager, _eventAggregator, _httpClientFactory));
    }

    public async Task ShowCreditBalance()
    {
        try
        {
            var credit = await new CreditRepository(_httpClientFactory).GetBalance();

            await _windowManager.ShowDialogAsync(new CreditBalanceViewModel(credit.Balance, 0));
        }
        catch (AppException ex)
        {
            NotificationHandler.ShowNotification("Unable to Load Credit Balance", ex.Message, NotificationType.Error, "MainNotificationArea");
        }
    }

    public async Task ShowDeletedRecords()
    {
        Log.Info("User selected deleted records");

        await _windowManager.ShowDialogAsync(new DeletedRecordsViewModel(_httpClientFactory));
    }

    public async Task ShowDocumentLog()
    {
        AccountDocumentLogViewModel vm = new(_windowManager, _eventAggregator, _httpClientFactory, _mapper);

        var result = await _windowManager.ShowDialogAsync(vm);

        if (result == true)
        {
            NotificationHandler.ShowNotification("Finished", $"tows updated", NotificationType.Information, null, 2000);

            await GetTows();
        }
    }

    public async Task ShowDoNotTows()
    {
        Log.Info("User selected do not tow drivers");

        await _windowManager.ShowDialogAsync(new DoNotTowSearchViewModel(_httpClientFactory));
    }

    public async Task ShowDoNotTowSearches()
    {
        Log.Info("User selected view do not tow records");

        await _windowManager.ShowDialogAsync(new DoNotTowSearchViewModel(_httpClientFactory));
    }

    public async void ShowDriverTotals()
    {
        Log.Info("User selected driver total report");

        DriverTotalsViewModel vm = new(_httpClientFactory);

        var result = await _windowManager.ShowDialogAsync(vm);
    }

    public async Task ShowELocateSearch()
    {
        await _windowManager.ShowDialogAsync(new ELocateSearchViewModel(_windowManager, _eventAggregator, _mapper, _httpClientFactory));
    }

    public async Task ShowEmailLog()
    {
        await _windowManager.ShowDialogAsync(new EmailLogViewModel(_windowManager, _httpClientFactory));
    }

    public async Task ShowEmailSearch()
    {
        await _windowManager.ShowDialogAsync(new EmailAddressSearchViewModel(_windowManager, _eventAggregator, _mapper, _httpClientFactory));
    }

    public async Task ShowEmployeeList()
    {
        Log.Info("User selected employee list");

        await _windowManager.ShowDialogAsync(new EmployeesViewModel(_httpClientFactory));
    }

    public async Task ShowExtendedStay()
    {
        Log.Info("User selected extended stay list");

        await _windowManager.ShowDialogAsync(new ExtendedStayViewModel(_eventAggregator, _windowManager, _mapper, _httpClientFactory));
    }

    public async Task ShowForms()
    {
        Log.Info("User selected forms");

        await _windowManager.ShowDialogAsync(new FormsViewModel(_windowManager, _eventAggregator, _httpClientFactory));
    }

    public async Task ShowGlobalSettings()
    {
        Log.Info("Global settings selected");

        await _windowManager.ShowDialogAsync(new GlobalSettingsViewModel(_windowManager, _eventAggregator, _httpClientFactory));
    }

    public async void ShowHelpConfig()
    {
        await _windowManager.ShowDialogAsync(new HelpViewModel(_windowManager, _eventAggregator, _httpClientFactory));
    }

    public async Task ShowLocalSettings()
    {
        await _windowManager.ShowDialogAsync(new LocalSettingsViewModel(_windowManager, _eventAggregator, _httpClientFactory));
    }

    public async Task ShowLocations()
    {
        Log.Info("User selected locations search");

        LocationsViewModel vm = new(_windowManager, _eventAggregator, _httpClientFactory);
        await _windowManager.ShowDialogAsync(vm);
    }

    public async Task ShowMissingAddresses()
    {
        await _windowManager.ShowDialogAsync(new MissingAddressesViewModel(_httpClientFactory, _eventAggregator, _windowManager, _mapper));
    }

    public async Task ShowOnHolds()
    {
        Log.Info("User selected on holds");

        await _windowManager.ShowDialogAsync(new AccountsOnHoldViewModel(_windowManager, _eventAggregator, _mapper, _httpClientFactory));
    }

    public async Task ShowOnProps()
    {
        Log.Info("User selected on props");

        await _windowManager.ShowDialogAsync(new OnPropertiesViewModel(_windowManager, _eventAggregator, _httpClientFactory));
    }

    public async Task ShowPassPrinting()
    {
        await _windowManager.ShowDialogAsync(new PassViewModel(_windowManager, _eventAggregator, _httpClientFactory, _mapper));
    }

    public async Task ShowPendingAccounts()
    {
        Log.Info("User selected pending accounts");

        await _windowManager.ShowDialogAsync(new PendingAccountsViewModel(_windowManager, _eventAggregator, _httpClientFactory));
    }

    public async Task ShowPoliceDepts()
    {
        Log.Info("Police department selected");

        await _windowManager.ShowDialogAsync(new PoliceDeptsViewModel(_windowManager, _eventAggregator, _httpClientFactory));
    }

    public async Task ShowPropertyManagement()
    {
        Log.Info("User selected property management");

        await _windowManager.ShowDialogAsync(new PropertyManagementViewModel(_windowManager, _eventAggregator, _httpClientFactory));
    }

    public async Task ShowRecurringTasks()
    {
        Log.Info("User selected recurring tasks");

        await _windowManager.ShowDialogAsync(new RecurringTasksViewModel(_windowManager, _eventAggregator, _httpClientFactory));
    }

    public async Task ShowResidentSearch()
    {
        Log.Info("User selected residents");

        await _windowManager.ShowDialogAsync(new ResidentSearchViewModel(_windowManager, _eventAggregator, _mapper, _httpClientFactory));
    }

    public async Task ShowSentForms()
    {
        Log.Info("User selected sent forms");

        await _windowManager.ShowDialogAsync(new SentFormsViewModel(_windowManager, _httpClientFactory));
    }

    public async Task ShowShiftReport(int type)
    {
        await _windowManager.ShowDialogAsync(new ShiftReportViewModel((ShiftReportType)type, _windowManager, _eventAggregator, _mapper, _httpClientFactory));
    }

    public async Task ShowSignOrders()
    {
        await _windowManager.ShowDialogAsync(new SignsViewModel(_windowManager, _eventAggregator, _mapper, _httpClientFactory));
    }

    public async Task ShowSysLogs()
    {
        Log.Info("User selected sys log");

        await _windowManager.ShowDialogAsync(new SystemLogsViewModel(_windowManager, _eventAggregator, _httpClientFactory));
    }

    public async Task ShowTowDetail(TowListDto tow)
    {
        var vm = new TowDetailViewModel(tow.TowId, _windowManager, _eventAggregator, _mapper, _httpClientFactory);

        var result = (bool?)await _windowManager.ShowDialogAsync(vm);

        if (result == true)
        {
            await GetTows();
        }
    }

    public async Task ShowTowOnSights()
    {
        await _windowManager.ShowDialogAsync(new TowOnSightViewModel(_windowManager, _eventAggregator, _httpClientFactory));
    }

    public async Task ShowTowReport()
    {
        TowReportViewModel vm = new(_windowManager, _eventAggregator, _mapper, _httpClientFactory);

        var result = await _windowManager.ShowDialogAsync(vm);
    }

    public async Task ShowTowRequests()
    {
        Log.Info("User selected tow requests");

        await _windowManager.ShowDialogAsync(new TowRequestViewModel(_windowManager, _eventAggregator, _mapper, _httpClientFactory));
    }

    public async Task ShowTowsByDriver()
    {
        await _windowManager.ShowDialogAsync(new TowsByDriverViewModel(_windowManager, _eventAggregator, _mapper, _httpClientFactory));
    }

    public async Task ShowTowTotals()
    {
        Log.Info("User selected driver total report");

        TowTotalsViewModel vm = new(_httpClientFactory);

        var result = await _windowManager.ShowDialogAsync(vm);
    }

    public async Task ShowTowTrucks()
    {
        Log.Info("User selected tow trucks");

        await _windowManager.ShowDialogAsync(new TowTrucksViewModel(_windowManager, _eventAggregator, _httpClientFactory));
    }

    public async Task ShowTruckAssign()
    {
        Log.Info("User selected tow/truck/driver assignment");

        await _windowManager.ShowDialogAsync(new TruckAssignViewModel(_windowManager, _eventAggregator, _mapper, _httpClientFactory));
    }

    public async Task ShowUsers()
    {
        Log.Info("User selected property manager users");

        await _windowManager.ShowDialogAsync(new UsersViewModel(_windowManager, _eventAggregator, _httpClientFactory));
    }

    public async Task ShowUserTesting()
    {
        await _windowManager.ShowWindowAsync(new UserTestingViewModel());
    }

    public async Task ShowVehicleBuyers()
    {
        Log.Info("User selected vehicle buyers");

        await _windowManager.ShowDialogAsync(new VehicleBuyersViewModel(_windowManager, _eventAggregator, _httpClientFactory));
    }

    public async Task ShowVehicleProcessing()
    {
        Log.Info("User selected vehicle processing search");

        await _windowManager.ShowDialogAsync(new VehicleProcessingViewModel(_windowManager, _eventAggregator, _mapper, _httpClientFactory));
    }

    public async Task ShowVisitorCallsToday()
    {
        Log.Info("User selected today's visitors");

        await _windowManager.ShowDialogAsync(new VisitorCallsViewModel(_windowManager, _eventAggregator, _mapper, _httpClientFactory));
    }

    public async Task ShowVisitorTesting()
    {
        await _windowManager.ShowWindowAsync(new VisitorTestingViewModel());
    }

    public async Task ShowYardList()
    {
        await _windowManager.ShowDialogAsync(new YardListViewModel(_httpClientFactory));
    }

    public async Task ShowYardLists()
    {
        await _windowManager.ShowDialogAsync(new YardListsViewModel(_windowManager, _eventAggregator, _mapper, _httpClientFactory));
    }

    public async Task ShowYards()
    {
        Log.Info("User selected yards search");

        await _windowManager.ShowDialogAsync(new YardsViewModel(_windowManager, _eventAggregator, _mapper, _httpClientFactory));
    }

    public async void VisitorPhoneKeyPressed(Key key)
    {
        if (string.IsNullOrWhiteSpace(VisitorPhoneNumber)) return;

        if (key == Key.Enter && VisitorPhoneNumber.Length == 12)
        {
            await GetByPhone(VisitorPhoneNumber);
        }
    }

    private static string GetVersionNumber()
    {
        var components = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString().Split(".");

        return components[0] + "." + components[1];
    }

    private static void SetNotificationColors()
    {
        Notification.Wpf.Constants.NotificationConstants.SuccessBackgroundColor = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.DarkGreen);
        Notification.Wpf.Constants.NotificationConstants.WarningBackgroundColor = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.DarkOrange);
        Notification.Wpf.Constants.NotificationConstants.ErrorBackgroundColor = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Firebrick);
    }

    private async Task AddImagesToAccount(int id, int location, List<string>? images)
    {
        if (id == 0) return;

        await AddImagesToEntity(Entity.Account, id, location, images);
    }

    private async Task AddImagesToEntity(Entity entity, int entityId, int location, List<string>? images)
    {
        var processedImages = (count: 0, unprocessedImages: new List<string>());

        NotificationHandler.ShowNotification("Processing", $"Adding images to {(entity == Entity.Account ? "account" : "tow")} {entityId}", NotificationType.Information, null, 5000);

        try
        {
            processedImages = await Task.Run(() => ImageProcessing.ProcessImages(entity, entityId, images));
        }
        catch (AppException ex)
        {
            Application.Current.Dispatcher.Invoke(() =>
            {
                NotificationHandler.ShowNotification("Error Processing Images", ex.Message, NotificationType.Warning, null, -1);
            });

            return;
        }

        if (processedImages.count == 0)
        {
            NotificationHandler.ShowNotification("Finished", $"No images added to {(entity == Entity.Account ? "account" : "tow")} {entityId}", NotificationType.Warning, null, -1);
        }
        else
        {
            NotificationHandler.ShowNotification("Finished", $"{processedImages.count} images added to {(entity == Entity.Account ? "account" : "tow")} {entityId}", NotificationType.Success, null, 5000);

            if (processedImages.unprocessedImages?.Count > 0)
            {
                string message = "These images were not processed:\n\r";

                message += processedImages.unprocessedImages.Aggregate((x, y) => x + "\n\r" + y);

                NotificationHandler.ShowNotification("Unprocessed Images", message, NotificationType.Warning, null, -1);
            }

            await _eventAggregator.PublishOnBackgroundThreadAsync(new AppEvent() { Action = ActionType.Update, Entity = entity, Item = "ImagesAdded" });

            if (entity == Entity.Tow)
            {
                await GetTows();
            }
        }
    }

    private void CheckForNewVersion()
    {
        AutoUpdaterDotNET.AutoUpdater.RunUpdateAsAdmin = false;
        AutoUpdaterDotNET.AutoUpdater.Start($"https://updates.example/dispatch/DispatchVersion.xml?{Guid.NewGuid()}");
    }

    private async Task<int> CreatePathEntry(int locationId, string machineName)
    {
        try
        {
            return await _pathRepository.Create(locationId, machineName);
        }
        catch (AppException ex)
        {
            NotificationHandler.ShowNotification("Unable to Create Path Entry", ex.Message, NotificationType.Warning, null, -1);

            return -1;
        }
    }
}
