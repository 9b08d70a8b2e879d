/*
 * Opens a modal detail dialog for the selected visitor address, authorized caller or banned
 * vehicle, passing only that item's id plus this screen's window manager, event aggregator and
 * HTTP client factory.
 */
using Caliburn.Micro;
using Common.DTOs.Account;
using Dispatch.Extensions;
using Dispatch.Models;
using Dispatch.Models.Account;
using Dispatch.ViewModels.BannedVehicle;
using Dispatch.ViewModels.VisitorCalls;

namespace Dispatch.ViewModels.Account;

public partial class AccountDetailViewModel : Screen, IHandle<AppEvent>
{
    /// <summary>
    /// The null argument is the Caliburn.Micro dialog context, and the window settings come from
    /// SetOwnerToThis.
    /// </summary>
    private async Task HandleSelectedAddressAsync(VisitorAddressModel? address)
    {
        // A null selection, such as a cleared list selection, opens nothing.
        if (address == null)
        {
            return;
        }

        await _windowManager.ShowDialogAsync(new VisitorAddressViewModel(address.Id, _windowManager, _eventAggregator, _httpClientFactory), null, this.SetOwnerToThis());
    }

    public async Task HandleSelectedAuthorizedCallerAsync(AuthorizedCallerDTO? authorizedCaller)
    {
        if (authorizedCaller is null)
        {
            return;
        }

        // Only AuthorizedCallerId is handed to the dialog, not the DTO.
        await _windowManager.ShowDialogAsync(new AuthorizedCallerDetailViewModel(authorizedCaller.AuthorizedCallerId, _windowManager, _eventAggregator, _httpClientFactory), null, this.SetOwnerToThis());
    }

    public async Task HandleSelectedBannedVehicleAsync(BannedVehicleModel? bannedVehicle)
    {
        if (bannedVehicle == null)
        {
            return;
        }

        await _windowManager.ShowDialogAsync(new BannedVehicleViewModel(bannedVehicle.Id, _windowManager, _eventAggregator, _httpClientFactory), null, this.SetOwnerToThis());
    }
}
