/*
 * Loads one extended stay entry by id for editing, and lets the user save changes or delete it.
 * The constructor starts the load without awaiting it, so ExtendedStay stays null until the
 * repository Get call returns, and stays null if that call throws. Save and Delete follow the same
 * path: call the repository, and on success run NotifyAndCLose, which publishes an ExtendedStay
 * Updated event and closes the screen. On failure they show an error notification and leave the
 * screen open.
 */
using Caliburn.Micro;
using Common.Classes;
using Common.DTOs.ExtendedStay;
using Dispatch.Classes;
using Dispatch.Models;
using Dispatch.Providers;
using Dispatch.Services;
using Notification.Wpf;
using System;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows;

namespace Dispatch.ViewModels.ExtendedStay;

public class ExtendedStayDetailViewModel : Screen
{
    private readonly IEventAggregator _eventAggregator;
    private readonly ExtendedStayRepository _extendedStayRepository;
    private readonly IWindowManager _windowManager;

    private ExtendedStayDto _extendedStay;
    /// <summary>
    /// Starts as a fresh provider; MakeLostFocus feeds it the vehicle make the user typed.
    /// </summary>
    private VehicleModelProvider _vehicleModelProvider = new();

    public ExtendedStayDetailViewModel(
        int id, 
        bool isPassOnly, 
        IWindowManager windowManager,
        IEventAggregator eventAggregator, 
        IHttpClientFactory httpClientFactory)
    {
        _extendedStayRepository = new ExtendedStayRepository(httpClientFactory);
        IsPassOnly = isPassOnly;
        _windowManager = windowManager;
        _eventAggregator = eventAggregator;
        // Not awaited, so construction finishes before the data arrives; failures are reported
        // inside GetExtendedStay as a notification.
        GetExtendedStay(id);
    }

    public ExtendedStayDto ExtendedStay
    {
        get => _extendedStay;
        set
        {
            // Skips the change notification when the same instance is assigned again.
            if (Equals(_extendedStay, value)) return;
            _extendedStay = value;
            NotifyOfPropertyChange();
        }
    }

    public bool IsPassOnly { get; }

    public VehicleModelProvider VehicleModelProvider
    {
        get => _vehicleModelProvider;
        set
        {
            if (Equals(_vehicleModelProvider, value)) return;
            _vehicleModelProvider = value;
            NotifyOfPropertyChange();
        }
    }

    public async Task CloseWindow()
    {
        await TryCloseAsync();
    }

    public async Task Delete()
    {
        // Guards against a delete request before the load has filled ExtendedStay.
        if (ExtendedStay == null) return;

        var vm = new ConfirmationDialogViewModel("Delete this extended stay entry?", "Delete", "Cancel", "");
        var result = await _windowManager.ShowDialogAsync(vm);

        // ShowDialogAsync returns a nullable bool, so both an explicit Cancel (false) and closing
        // the dialog without a choice (null) stop here.
        if (result != true) return;

        try
        {
            // A false result means the server refused without throwing, which is handled by the
            // notification below rather than the catch.
            if (await _extendedStayRepository.Delete(ExtendedStay.Id))
            {
                // A deletion also publishes ActionType.Updated, so listeners refresh the same way
                // as after a save.
                await NotifyAndCLose();
                return;
            }

            NotificationHandler.ShowNotification("Error", "Unable to delete extend stay", NotificationType.Error, expirationTime: -1);
        }
        catch (Exception e)
        {
            NotificationHandler.ShowNotification("Unable to delete extend stay", e.Message, NotificationType.Error, expirationTime: -1);
        }
    }

    public void MakeLostFocus()
    {
        // A blank or whitespace make leaves the provider's previous make in place.
        if (!string.IsNullOrWhiteSpace(ExtendedStay.VehicleMake))
            VehicleModelProvider.VehicleMake = ExtendedStay.VehicleMake;
    }

    public async Task Save()
    {
        try
        {
            // Sends the whole bound DTO, including any edits made through the view.
            if (await _extendedStayRepository.Update(ExtendedStay))
            {
                await NotifyAndCLose();
                return;
            }

            NotificationHandler.ShowNotification("Unable to save extend stay", "See log for details.", NotificationType.Error, expirationTime: -1);
        }
        catch (Exception e)
        {
            NotificationHandler.ShowNotification("Unable to save extend stay", e.Message, NotificationType.Error, expirationTime: -1);
        }
    }

    private async Task GetExtendedStay(int id)
    {
        try
        {
            ExtendedStay = await _extendedStayRepository.Get(id);
        }
        catch (Exception e)
        {
            NotificationHandler.ShowNotification("Unable to retrieve extend stay", e.Message, NotificationType.Error, expirationTime: -1);
        }
    }

    private async Task NotifyAndCLose()
    {
        // Publishes before closing so listeners see the change even though this screen is being
        // torn down.
        await _eventAggregator.PublishOnBackgroundThreadAsync(new AppEvent { Entity = Entity.ExtendedStay, Action = ActionType.Updated });
        await TryCloseAsync();
    }
}
