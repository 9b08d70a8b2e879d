/*
 * Opens modal dialogs from the account detail screen for sign inspection, setting all times,
 * account updates and visitor addresses. Each method builds a dialog view model from the shared
 * window manager, event aggregator and HTTP client factory, then shows it modally with null
 * context and the settings from SetOwnerToThis(). Callers get no task to await.
 */
using AutoMapper;
using Caliburn.Micro;
using Common.DTOs;
using Common.DTOs.Account;
using Common.DTOs.AccountUpdate;
using Common.DTOs.ParkingRule;
using Common.Extensions;
using Dispatch.Models;
using Dispatch.Models.Account;
using Dispatch.ViewModels.VisitorCalls;
using Dispatch.ViewModels.Signs;
using Dispatch.ViewModels.ParkingRule;
using Dispatch.ViewModels.AccountUpdate;
using Microsoft.AspNetCore.SignalR.Client;
using System.Net.Http;

namespace Dispatch.ViewModels.Account
{
    public partial class AccountDetailViewModel : Screen, IHandle<AppEvent>
    {
        public async void OpenSignOfInspection()
        {
            // The account is mapped to an AccountNameDto, so the sign dialog receives that DTO
            // rather than the account model.
            await _windowManager.ShowDialogAsync(new SignDetailViewModel(_mapper.Map<AccountNameDto>(Account), _windowManager, _eventAggregator, _mapper, _httpClientFactory), null, SetOwnerToThis());
        }

        public async void SetAllTimes()
        {
            await _windowManager.ShowDialogAsync(
                    new SetAllTimesViewModel(Account.AccountId, _windowManager, _eventAggregator, _httpClientFactory), null, SetOwnerToThis());
        }

        public async void OpenAccountUpdateDialog(AccountUpdateListDto accountUpdate)
        {
            // A null update, such as no selected row, opens nothing.
            if (accountUpdate != null)
            {

                await _windowManager.ShowDialogAsync(
                    new AccountUpdateDetailViewModel(accountUpdate.AccountUpdateId, _windowManager, _eventAggregator, _httpClientFactory), null, SetOwnerToThis());

            }
        }

        public async void OpenVisitorAddress(VisitorAddressModel address)
        {
            // Only the address Id is passed to the dialog.
            var response =
                await _windowManager.ShowDialogAsync
                    (new VisitorAddressViewModel(address.Id, _windowManager, _eventAggregator, _httpClientFactory),
                        null, SetOwnerToThis());
        }

        public async void AddVisitorAddress(VisitorAddressModel address)
        {
            // This uses the view model's account-name overload, not an address Id.
            var response = await _windowManager.ShowDialogAsync(new VisitorAddressViewModel(_mapper.Map<AccountNameDto>(Account), _windowManager, _eventAggregator, _httpClientFactory), null, SetOwnerToThis());
        }
    }
}
