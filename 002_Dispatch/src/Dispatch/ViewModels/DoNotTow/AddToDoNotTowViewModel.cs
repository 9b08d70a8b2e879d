/*
 * Dialog that turns one tow's vehicle details into a do-not-tow entry and saves it through the
 * repository. The constructor sets the number of days from the tow, or from the location's
 * defaults when the tow has none or zero. Add builds the entry and closes the dialog with a true
 * result only when the repository returns a positive value. Cancel closes it with false.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using Caliburn.Micro;
using Common.DTOs.Account;
using Dispatch.Classes;
using Dispatch.Exceptions;
using Dispatch.Models;
using Dispatch.Services;
using Dispatch.Static;

namespace Dispatch.ViewModels.DoNotTow;

public class AddToDoNotTowViewModel : Screen
{
    private readonly DoNotTowRepository _doNotTowRepository;
    private readonly TowDetailModel _tow;
    private int _daysToAdd;

    public AddToDoNotTowViewModel(TowDetailModel tow, IHttpClientFactory httpClientFactory)
    {
        _doNotTowRepository = new DoNotTowRepository(httpClientFactory);
        _tow = tow;

        // Null and 0 both fall back to the location default, so a tow carrying 5 keeps 5 and a tow
        // carrying 0 takes the configured default.
        if (tow.DaysToAdd is null or 0)
        {
            DaysToAdd = AppState.GetDefaultValues(tow.LocationId).DaysToAddToDoNotTow;
        }
        else
        {
            DaysToAdd = tow.DaysToAdd.Value;
        }
    }

    public int DaysToAdd
    {
        get { return _daysToAdd; }
        set
        {
            // Skipping equal values avoids raising change notifications for no change.
            if (_daysToAdd == value)
            {
                return;
            }

            _daysToAdd = value;
            OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs(nameof(DaysToAdd)));
        }
    }

    #region Main Methods

    public async Task Add()
    {
        // Zero or negative days leaves the dialog open and creates nothing, with no message shown.
        if (DaysToAdd <= 0)
        {
            return;
        }

        // StartDate is midnight today but EndDate keeps the current time, so 7 days entered at
        // 14:30 on day D ends at 14:30 on D+7. A "NONE" license stores an empty license and moves
        // the VIN into Comments.
        var dnt = new DoNotTowModel
        {
            VehicleMake = _tow.VehicleMake,
            VehicleModel = _tow.VehicleModel,
            VehicleColor = _tow.VehicleColor,
            Account = new AccountNameDto
            {
                AccountId = _tow.Account.AccountId
            },
            StartDate = DateTime.Now.Date,
            EndDate = DateTime.Now.AddDays(DaysToAdd),
            License = _tow.License == "NONE" ? string.Empty : _tow.License,
            Comments = _tow.License == "NONE" ? _tow.Vin : string.Empty,
            PlatesOnly = true
        };

        try
        {
            var result = await _doNotTowRepository.Create(dnt);

            // A non-positive result leaves the dialog open without any notice.
            if (result > 0)
            {
                await TryCloseAsync(true);
            }
        }
        catch (Exception ex)
        {
            // Every exception type is caught here and shown as an error notification, leaving the
            // dialog open.
            NotificationHandler.ShowNotification("Unable to add to do-not-tow.", ex.Message,
                Notification.Wpf.NotificationType.Error);
        }
    }

    public async Task Cancel()
    {
        await TryCloseAsync(false);
    }

    #endregion
}
