/*
 * Opens modal detail dialogs for an account's on-hold entries, parking rules and warnings, each
 * owned by this screen through SetOwnerToThis and given the shared window manager, event
 * aggregator and HTTP client factory. A null selection opens nothing. Only the on-hold dialog's
 * result is checked, and a true result reloads the on-hold list.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows;
using AutoMapper;
using Caliburn.Micro;
using Dispatch.Models;
using Dispatch.ViewModels.OnHold;
using Dispatch.Extensions;
using System.Windows.Shell;
using Microsoft.AspNetCore.SignalR.Client;
using Common.DTOs;
using Common.DTOs.Account;
using Common.DTOs.OnHold;
using Common.Extensions;
using NLog;
using QuestPDF.Fluent;
using QuestPDF.Infrastructure;
using Refit;

namespace Dispatch.ViewModels.Account
{
    public partial class AccountDetailViewModel : Screen, IHandle<AppEvent>
    {
        private async Task ShowOnHold(OnHoldDto onHold) 
        {
            if (onHold != null)
            {
                var result = await _windowManager.ShowDialogAsync(new OnHoldViewModel(onHold, Account, _windowManager, _mapper, _eventAggregator, _httpClientFactory), null, SetOwnerToThis());

                // The result is a nullable bool, so false or null skips the reload.
                if (result == true)
                {
                    await GetOnholds();
                }
            }
        }

        private async Task ShowParkingRule(ParkingRuleModel parkingRule)
        {
            if (parkingRule != null)
            {
                // Only the rule's ParkRuleId is passed to the dialog, not the model itself.
                await _windowManager.ShowDialogAsync(new ParkingRuleViewModel(parkingRule.ParkRuleId, _windowManager, _eventAggregator, _httpClientFactory), null, SetOwnerToThis());
            }
        }

        private async Task ShowAccountWarning(AccountWarningDto warning)
        {
            if (warning != null)
            {
                await _windowManager.ShowDialogAsync(new AccountWarningDetailViewModel(warning.AccountWarningId, _windowManager, _eventAggregator, _httpClientFactory), null, SetOwnerToThis());
            }
        }
    }
}
