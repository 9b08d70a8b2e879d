using AutoMapper;
using Caliburn.Micro;
using Common.Classes;
using Common.DTOs.Tow;
using Common.DTOs.Visitor;
using Dispatch.Classes;
using Dispatch.Exceptions;
using Dispatch.Models;
using Dispatch.ViewModels.Testing;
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
    public async Task SendForm()
    {
        var result = await _windowManager.ShowDialogAsync(new FormSendViewModel());

        if (result == true)
        {
            NotificationHandler.ShowNotification("Forms Sent", "Forms have been sent", NotificationType.Notification, null, 5000);
        }
    }

    public async Task SendMessage()
    {
        var result = await _windowManager.ShowDialogAsync(new MessageSendViewModel());

        if (result == true)
        {
            NotificationHandler.ShowNotification("Message Sent", "Message has been sent", NotificationType.Notification, null, 5000);
        }
    }

    public async Task SetDefaultLocations()
    {
        Log.Info("User selected set default locations menu item");

        var pathEntryId = await CreatePathEntry(1, App.MachineName);

        if (pathEntryId > 0)
        {
            var vm = new DefaultLocationsModalViewModel();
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
        await _windowManager.ShowDialogAsync(new AccountClearViewModel());
    }

    public async Task ShowAccounts()
    {
        AccountSearchModalViewModel vm = new();

        var result = await _windowManager.ShowDialogAsync(vm);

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
    }

    public async Task ShowAccountsClear()
    {
        AccountsClearViewModel vm = new();

        await _windowManager.ShowDialogAsync(vm);
    }

    public async Task ShowAccountsReport()
    {
        AccountsReportViewModel vm = new();

        var result = await _windowManager.ShowDialogAsync(vm);
    }

    public async Task ShowAccountsWithVisitors()
    {
        await _windowManager.ShowDialogAsync(new AccountsWithVisitorsViewModel(_eventAggregator));
    }

    public async Task ShowAccountTotals()
    {
        Log.Info("User selected account total report");

        AccountsReportViewModel vm = new(1);

        var result = await _windowManager.ShowDialogAsync(vm);
    }

    public async Task ShowAccountUpdates()
    {
        AccountUpdateReportModalViewModel vm = new();

        var result = await _windowManager.ShowDialogAsync(vm);
    }

    public async Task ShowAuthorizedCallersSearch()
    {
        Log.Info("User selected authorized callers");

        await _windowManager.ShowDialogAsync(new AuthorizedCallersSearchViewModel());
    }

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

    public async Task ShowCalendar()
    {
        await _windowManager.ShowDialogAsync(new SchedulerViewModel(_eventAggregator));
    }

    public async Task ShowCallsByAccount()
    {
        await _windowManager.ShowDialogAsync(new CallsByAccountViewModel());
    }

    public async Task ShowCities()
    {
        Log.Info("User selected cities");

        await _windowManager.ShowDialogAsync(new CitiesSearchViewModel());
    }

    public async Task ShowDeletedRecords()
    {
        Log.Info("User selected deleted records");

        await _windowManager.ShowDialogAsync(new DeletedRecordsViewModel());
    }

    public async Task ShowDocumentLog()
    {
        DocumentLogModalViewModel vm = new();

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

        await _windowManager.ShowDialogAsync(new DoNotTowSearchViewModel());
    }

    public async Task ShowDoNotTowSearches()
    {
        Log.Info("User selected view do not tow records");

        await _windowManager.ShowDialogAsync(new DoNotTowArchiveViewModel());
    }

    public async void ShowDriverTotals()
    {
        Log.Info("User selected driver total report");

        DriverReportViewModel vm = new();

        var result = await _windowManager.ShowDialogAsync(vm);
    }

    public async Task ShowELocateSearch()
    {
        await _windowManager.ShowDialogAsync(new ELocateViewModel());
    }

    public async Task ShowEmailLog()
    {
        await _windowManager.ShowDialogAsync(new EmailLogViewModel());
    }

    public async Task ShowEmailSearch()
    {
        await _windowManager.ShowDialogAsync(new EmailSearchViewModel());
    }

    public async Task ShowEmployeeList()
    {
        Log.Info("User selected employee list");

        await _windowManager.ShowDialogAsync(new EmployeesViewModel());
    }

    public async Task ShowExtendedStay()
    {
        Log.Info("User selected extended stay list");

        await _windowManager.ShowDialogAsync(new ExtendedStayViewModel());
    }

    public async Task ShowForms()
    {
        Log.Info("User selected forms");

        await _windowManager.ShowDialogAsync(new FormsViewModel());
    }

    public async Task ShowGlobalSettings()
    {
        Log.Info("Global settings selected");

        await _windowManager.ShowDialogAsync(new GlobalSettingsViewModel(_eventAggregator));
    }

    public async void ShowHelpConfig()
    {
        await _windowManager.ShowDialogAsync(new HelpConfigViewModel());
    }

    public async Task ShowLocalSettings()
    {
        await _windowManager.ShowDialogAsync(new LocalSettingsViewModel(_eventAggregator));
    }

    public async Task ShowLocations()
    {
        Log.Info("User selected locations search");

        LocationsViewModel vm = new();
        await _windowManager.ShowDialogAsync(vm);
    }

    public async Task ShowMissingAddresses()
    {
        await _windowManager.ShowDialogAsync(new MissingAddressViewModel());
    }

    public async Task ShowOnHolds()
    {
        Log.Info("User selected on holds");

        await _windowManager.ShowDialogAsync(new OnHoldViewModel());
    }

    public async Task ShowOnProps()
    {
        Log.Info("User selected on props");

        await _windowManager.ShowDialogAsync(new OnPropsViewModel());
    }

    public async Task ShowPassPrinting()
    {
        await _windowManager.ShowDialogAsync(new PassPrintingViewModel());
    }

    public async Task ShowPendingAccounts()
    {
        Log.Info("User selected pending accounts");

        await _windowManager.ShowDialogAsync(new PropertyManagementViewModel(true));
    }

    public async Task ShowPoliceDepts()
    {
        Log.Info("Police department selected");

        await _windowManager.ShowDialogAsync(new PoliceDeptsViewModel());
    }

    public async Task ShowPropertyManagement()
    {
        Log.Info("User selected property management");

        await _windowManager.ShowDialogAsync(new PropertyManagementViewModel());
    }

    public async Task ShowRecurringTasks()
    {
        Log.Info("User selected recurring tasks");

        await _windowManager.ShowDialogAsync(new RecurringTaskViewModel());
    }

    public async Task ShowResidentSearch()
    {
        Log.Info("User selected residents");

        await _windowManager.ShowDialogAsync(new ResidentSearchViewModel());
    }

    public async Task ShowSentForms()
    {
        Log.Info("User selected sent forms");

        await _windowManager.ShowDialogAsync(new SentFormsViewModel());
    }

    public async Task ShowShiftReport(int type)
    {
        await _windowManager.ShowDialogAsync(new ShiftReportViewModel(_eventAggregator, type));
    }

    public async Task ShowSignOrders()
    {
        await _windowManager.ShowDialogAsync(new SignOrderViewModel());
    }

    public async Task ShowSysLogs()
    {
        Log.Info("User selected sys log");

        await _windowManager.ShowDialogAsync(new LogViewModel(LogType.System));
    }

    public async Task ShowTowDetail(TowListDto tow)
    {
        var vm = new TowViewModel(_eventAggregator, tow);

        var result = (bool?)await _windowManager.ShowDialogAsync(vm);

        if (result == true)
        {
            await GetTows();
        }
    }

    public async Task ShowTowOnSights()
    {
        await _windowManager.ShowDialogAsync(new TowOnSightViewModel(_eventAggregator));
    }

    public async Task ShowTowReport()
    {
        TowReportViewModel vm = new();

        var result = await _windowManager.ShowDialogAsync(vm);
    }

    public async Task ShowTowRequests()
    {
        Log.Info("User selected tow requests");

        await _windowManager.ShowDialogAsync(new TowRequestViewModel());
    }

    public async Task ShowTowsByDriver()
    {
        await _windowManager.ShowDialogAsync(new TowsByDriverViewModel());
    }

    public async Task ShowTowTotals()
    {
        Log.Info("User selected driver total report");

        TowReportViewModel vm = new(0);

        var result = await _windowManager.ShowDialogAsync(vm);
    }

    public async Task ShowTowTrucks()
    {
        Log.Info("User selected tow trucks");

        await _windowManager.ShowDialogAsync(new TowTrucksViewModel());
    }

    public async Task ShowTruckAssign()
    {
        Log.Info("User selected tow/truck/driver assignment");

        await _windowManager.ShowDialogAsync(new TowTruckAssignModalViewModel());
    }

    public async Task ShowUsers()
    {
        Log.Info("User selected property manager users");

        await _windowManager.ShowDialogAsync(new UsersViewModel());
    }

    public async Task ShowUserTesting()
    {
        await _windowManager.ShowWindowAsync(new UserTestingViewModel());
    }

    public async Task ShowVehicleBuyers()
    {
        Log.Info("User selected vehicle buyers");

        await _windowManager.ShowDialogAsync(new VehicleBuyerViewModel());
    }

    public async Task ShowVehicleProcessing()
    {
        Log.Info("User selected vehicle processing search");

        await _windowManager.ShowDialogAsync(new TowSearchViewModel());
    }

    public async Task ShowVisitorCallsToday()
    {
        Log.Info("User selected today's visitors");

        await _windowManager.ShowDialogAsync(new VisitorCallsTodayViewModel());
    }

    public async Task ShowVisitorTesting()
    {
        await _windowManager.ShowWindowAsync(new VisitorTestingViewModel());
    }

    public async Task ShowYardList()
    {
        await _windowManager.ShowDialogAsync(new YardListViewModel(_eventAggregator));
    }

    public async Task ShowYardLists()
    {
        await _windowManager.ShowDialogAsync(new YardListsViewModel(_eventAggregator));
    }

    public async Task ShowYards()
    {
        Log.Info("User selected yards search");

        await _windowManager.ShowDialogAsync(new YardsViewModel());
    }

    public async void VisitorPhoneKeyPressed(Key key)
    {
        if (string.IsNullOrWhiteSpace(VisitorPhoneNumber)) return;

        if (key == Key.Enter && VisitorPhoneNumber.Length == 12)
        {
            await SearchVisitorPhone(VisitorPhoneNumber);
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
