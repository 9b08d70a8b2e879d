using System;
using System.Threading.Tasks;
using Caliburn.Micro;
using Dispatch.Models;
using Dispatch.Services;
#if ONHOLD_SCREENS
using Dispatch.ViewModels.OnHold;
#endif
using Refit;
using System.Text.Json;
using Notification.Wpf;
using Microsoft.AspNetCore.SignalR.Client;
#if ELOCATE_SCREENS
using Dispatch.ViewModels.ELocate;
#endif
using MaterialDesignThemes.Wpf;

namespace Dispatch.ViewModels.Account
{
    public partial class AccountDetailViewModel : Screen, IHandle<AppEvent>
    {
        #region Fields & Constructor & Init

#if ONHOLD_SCREENS
        public async Task OpenOnHoldView()
        {
            dynamic? result = await _windowManager.ShowDialogAsync(new OnHoldViewModel(Account, _windowManager, _mapper, _eventAggregator,_httpClientFactory),null, this.SetOwnerToThis());
            if (result)
            {
                await GetOnholds();
            }
        }
#endif

#if ELOCATE_SCREENS
        public async Task OpenELocateView()
        {
            dynamic? result = await _windowManager.ShowDialogAsync(new ELocateAddRangeViewModel(Account.AccountId, _httpClientFactory), null, this.SetOwnerToThis());
            if(result == true)
            {
                await GetELocates();
            }
        }
#endif
        #endregion
    }
}
