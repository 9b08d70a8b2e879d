/*
 * Opens two modal dialogs from the account screen, one for on-hold entries and one for adding an
 * ELocate range, and reloads the matching list only when the dialog reports true.
 */
using System;
using System.Threading.Tasks;
using Caliburn.Micro;
using Dispatch.Models;
using Dispatch.Services;
using Dispatch.ViewModels.OnHold;
using Refit;
using System.Text.Json;
using Notification.Wpf;
using Microsoft.AspNetCore.SignalR.Client;
using Dispatch.ViewModels.ELocate;
using MaterialDesignThemes.Wpf;

namespace Dispatch.ViewModels.Account
{
    public partial class AccountDetailViewModel : Screen, IHandle<AppEvent>
    {
        #region Fields & Constructor & Init

        public async Task OpenOnHoldView()
        {
            // The on-hold dialog receives the whole Account, while the ELocate dialog only gets
            // its AccountId.
            dynamic? result = await _windowManager.ShowDialogAsync(new OnHoldViewModel(Account, _windowManager, _mapper, _eventAggregator,_httpClientFactory),null, this.SetOwnerToThis());
            if (result)
            {
                await GetOnholds();
            }
        }

        public async Task OpenELocateView()
        {
            dynamic? result = await _windowManager.ShowDialogAsync(new ELocateAddRangeViewModel(Account.AccountId, _httpClientFactory), null, this.SetOwnerToThis());
            // Comparing with true means a null or false dialog result skips the reload.
            if(result == true)
            {
                await GetELocates();
            }
        }
        #endregion
    }
}
