/*
 * Loads a tow's junk info and, on PrintCop, validates it, saves it as junked and publishes an
 * update event. It then prints a COP report and, if that succeeds, junk notices, publishes a
 * notification event and closes. The constructor starts GetVehicle without awaiting it, so Vehicle
 * is null until the load completes. SaveReport moves a generated file under the tow's storage
 * folder, chosen by GetStoragePath, and registers it as a document record.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Caliburn.Micro;
using Common.Classes;
using Dispatch.Classes;
using Dispatch.Exceptions;
using Dispatch.Models;
using Dispatch.Models.Document;
using Dispatch.Providers;
using Dispatch.Reports.VehicleProcessing;
using Dispatch.Services;
using Dispatch.Static;
using Dispatch.Validation;

namespace Dispatch.ViewModels.VehicleProcessing;

public class JunkingViewModel : Screen
{
    private readonly DocumentRepository _documentRepository;
    private readonly IEventAggregator _eventAggregator;
    private readonly IHttpClientFactory _httpClientFactory;
    private readonly VehicleProcessingRepository _vehicleProcessingRepository;
    private readonly IWindowManager _windowManager;
    /// <summary>
    /// Defaults to today and is passed to the COP report as its date.
    /// </summary>
    private DateTime _printDate = DateTime.Today;
    private TowDetailModel _vehicle;
    private VehicleBuyerProvider _vehicleBuyerProvider = new VehicleBuyerProvider();
    public JunkingViewModel(int towId, IWindowManager windowManager, IEventAggregator eventAggregator, IHttpClientFactory httpClientFactory)
    {
        _windowManager = windowManager;
        _eventAggregator = eventAggregator;
        _httpClientFactory = httpClientFactory;
        _vehicleProcessingRepository = new VehicleProcessingRepository(httpClientFactory);
        _documentRepository = new DocumentRepository(httpClientFactory);
        // Not awaited: the constructor returns before the request finishes, and Vehicle and its
        // ScrapValue appear later through change notification.
        GetVehicle(towId);
    }

    public DateTime PrintDate
    {
        get => _printDate;
        set
        {
            if (DateTime.Equals(_printDate, value)) return;
            _printDate = value;
            OnPropertyChanged(new PropertyChangedEventArgs(nameof(PrintDate)));
        }
    }
    public TowDetailModel Vehicle
    {
        get => _vehicle;
        set
        {
            if (Equals(_vehicle, value)) return;
            _vehicle = value;
            OnPropertyChanged(new PropertyChangedEventArgs(nameof(Vehicle)));
        }
    }
    public VehicleBuyerProvider VehicleBuyerProvider
    {
        get => _vehicleBuyerProvider;
        set
        {
            if (Equals(_vehicleBuyerProvider, value)) return;
            _vehicleBuyerProvider = value;
            OnPropertyChanged(new PropertyChangedEventArgs(nameof(VehicleBuyerProvider)));
        }
    }

    public async Task CloseWindow()
    {
        await TryCloseAsync();
    }
    public async Task PrintCop()
    {
        // A failed validation returns before anything is saved.
        if (!await ValidationHelper.Validate(_windowManager, new VehicleJunkingValidator(), Vehicle)) return;
        // Only the Vehicle object is changed, so reports printed from it show zero storage days.
        // JunkVehicle below does not receive this value.
        if (Vehicle.VehicleNotStored)
            Vehicle.DaysOfStorage = 0;
        try
        {
            // Sends the tow id, current user and buyer id, so Vehicle.Buyer must be set by this
            // point.
            var updated = await _vehicleProcessingRepository.JunkVehicle(Vehicle.TowId, AppState.CurrentUser.UserId, Vehicle.Buyer.BuyerId);
            if (updated)
            {
                await _eventAggregator.PublishOnBackgroundThreadAsync(new AppEvent
                { Action = ActionType.Update, Entity = Entity.Vehicle });
                // Notices, the notification event and closing happen only when the COP report
                // succeeds. On failure the window stays open, though the vehicle is already saved
                // as junked.
                if (Print(Vehicle))
                {
                    await PrintFirstNotices(Vehicle);
                    await _eventAggregator.PublishOnBackgroundThreadAsync(new AppEvent
                    { Action = ActionType.Create, Entity = Entity.Notification });
                    await TryCloseAsync();
                }
            }
            else
            {
                NotificationHandler.ShowNotification("Unable to Save Info", "See log for details.",
                    Notification.Wpf.NotificationType.Error, "JunkingNotificationArea");
            }
        }
        catch (AppException e)
        {
            NotificationHandler.ShowNotification("Unable to Save Info", e.Message,
                Notification.Wpf.NotificationType.Error, "JunkingNotificationArea");
        }
    }

    /// <summary>
    /// Orders processings by ProcessingId and takes the last one with status 3 and the last one
    /// with status 2, printing a notice for each that exists. For example, ids 4 and 7 with status
    /// 3 and 9 with status 2 use the times of 7 and 9.
    /// </summary>
    private async Task PrintFirstNotices(TowDetailModel vehicle)
    {
        //Cop - Necessary is last processing with status 3
        var cop = vehicle.VehicleProcessings.OrderBy(p => p.ProcessingId)
            .LastOrDefault(p => p.Status == 3);
        if (cop != null)
        {
            var report = new JunkNotice(vehicle, cop.UpdateDateTime, true);
            report.GenerateReport();
        }

        //Non Cop - Should be last processing with status 2
        var nonCop = vehicle.VehicleProcessings.OrderBy(p => p.ProcessingId)
            .LastOrDefault(p => p.Status == 2);
        if (nonCop != null)
        {
            var report = new JunkNotice(vehicle, nonCop.UpdateDateTime, false);
            report.GenerateReport();
        }
    }

    private string GetStoragePath(int towId)
    {
        // Falls back to the primary path unless a secondary path is configured and this tow's
        // folder already exists there.
        if (string.IsNullOrWhiteSpace(AppState.Paths.SecondaryStoragePath))
            return AppState.Paths.StoragePath;
        if (Directory.Exists($"{AppState.Paths.SecondaryStoragePath}\\Tows\\Documents\\{towId}"))
            return AppState.Paths.SecondaryStoragePath;
        return AppState.Paths.StoragePath;
    }
    private async Task GetVehicle(int towId)
    {
        // Replaces any loaded scrap value with 200 on every load.
        var scrapValue = 200;
        Vehicle = await _vehicleProcessingRepository.GetJunkInfo(towId);
        Vehicle.ScrapValue = scrapValue;
    }

    private bool Print(TowDetailModel vehicle)
    {
        var report = new CopReport(vehicle, PrintDate);
        // Only the success flag is used; the second tuple value is discarded.
        var (success, _) = report.GenerateReport();
        return success;
    }

    private async Task SaveReport(string savePathSave, TowDetailModel vehicle)
    {
        var directoryName = string.Empty;
        var storagePath = GetStoragePath(vehicle.TowId);
        // Buckets folders by integer division, so tow 12345 is stored under 123\12345.
        var directory = $"{storagePath}\\\\Tows\\\\Documents\\\\{vehicle.TowId / 100}\\\\{vehicle.TowId}";
        try
        {
            Directory.CreateDirectory(directory);
        }
        catch (Exception e)
        {
            // Wrapped as AppException so callers can show the message.
            throw new AppException("Unable to create directory: " + directory + ". Error: " + e.Message);
        }
        try
        {
            var extension = Path.GetExtension(savePathSave);
            // A new GUID file name keeps the source extension, so x.pdf becomes {guid}.pdf. The
            // move removes the source file.
            var guid = Guid.NewGuid();
            directoryName = $"{guid}{extension}";
            var documentPath = Path.Combine(directory, directoryName);
            File.Move(savePathSave, documentPath);
        }
        catch (Exception e)
        {
            // The error is written to the database log before being rethrown as AppException.
            await new SystemLogModel
            {
                EnteredDate = DateTime.Now,
                LogLevel = "Error",
                LogMessage = e.Message
            }.SaveToDatabase();
            throw new AppException("Unable to move file: " + savePathSave + ". Error: " + e.Message);
        }

        try
        {
            // Stores only the GUID file name, not the full path, keyed to the tow id with
            // description "COP".
            var document = new DocumentModel
            {
                Description = "COP",
                LocationId = vehicle.LocationId,
                PrimaryKey = vehicle.TowId,
                SavedBy = AppState.CurrentUser.UserId,
                SavedDateTime = DateTime.Now,
                SaveDirectory = directoryName,
                TableId = 2
            };
            // A result below zero is reported as failure. A thrown AppException shows its message,
            // and other exceptions propagate to the caller.
            if (await _documentRepository.Create(document) > -1)
            {
                NotificationHandler.ShowNotification("Saved", "Document saved successfully.",
                    Notification.Wpf.NotificationType.Success);
            }
            else
            {
                NotificationHandler.ShowNotification("Unable to Save Document", "See log for details.",
                    Notification.Wpf.NotificationType.Error);
            }
        }
        catch (AppException e)
        {
            NotificationHandler.ShowNotification("Unable to Save Document", e.Message,
                Notification.Wpf.NotificationType.Error);
        }
    }
}
