/*
 * Opens modal dialogs that edit the current account's email addresses and parking rules, passing
 * the same Account instance and shared services into each dialog view model.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Net.Http;
using System.Threading.Tasks;
using AutoMapper;
using Caliburn.Micro;
using Dispatch.Models;
using FluentValidation;
using Microsoft.AspNetCore.SignalR.Client;
using NLog;

namespace Dispatch.ViewModels.Account;

public partial class AccountDetailViewModel : Screen, IHandle<AppEvent>
{
    public async Task EditEmailAddresses()
    {
        // Awaits until the dialog closes; the null argument leaves the Caliburn.Micro dialog
        // context unset.
        await _windowManager.ShowDialogAsync(new EmailAddressViewModel(Account, _windowManager, _eventAggregator, _mapper, _httpClientFactory), null, SetOwnerToThis());
    }

    public async Task EditParkingRules()
    {
        // Unlike the email editor, this dialog view model is built without the mapper.
        await _windowManager.ShowDialogAsync(new ParkingRuleViewModel(Account, _windowManager, _eventAggregator, _httpClientFactory), null, SetOwnerToThis());
    }
}
