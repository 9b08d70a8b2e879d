using AutoMapper;
using Caliburn.Micro;
using Dispatch.Classes;
using Dispatch.Exceptions;
using Dispatch.Models;
using Common.DTOs.Account;
using Dispatch.Properties;
using Dispatch.Services;
using Dispatch.Static;
using Dispatch.ViewModels.AccountUpdate;
using Microsoft.AspNetCore.SignalR.Client;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Http;
using Refit;
using System.Windows;
using Common;
using Notification.Wpf;
using Dispatch.ViewModels.BannedVehicle;

namespace Dispatch.ViewModels.Account;

public partial class AccountDetailViewModel : Screen, IHandle<AppEvent>
{
#if REPEAT // the Slack on-hold list is kept by AccountsOnHoldViewModel.UpdateSlackOnHoldList (job 23)
    private async Task UpdateOnHoldList()
    {
        try
        {
            var defaultValues = AppState.GetDefaultValues((int)DefaultValueModelId.Default);
            var accounts = await _accountRepository.GetAccountsOnHold(new List<int>() { (int)AccountOnHoldFilter.HasWarningNote });
            var formattedMessage = BuildAccountsOnHoldString(accounts);
            var slackClient = new SlackClient(defaultValues.SlackToken);
            var result = await slackClient.UpdateMessageAsync(defaultValues.OnHoldListSlackChannel,
                defaultValues.OnHoldListSlackTimeStamp,
                formattedMessage);

            if (!result)
            {
                NotificationHandler.ShowNotification(
                    title: "Unable to update Slack list.",
                    message: "Slack Client returned false.",
                    notificationType: NotificationType.Warning);
            }
        }
        catch (AppException e)
        {
            NotificationHandler.ShowNotification(
                title: "Unable to update Slack list.",
                message: e.Message,
                notificationType: NotificationType.Warning);
        }
    }
#endif

    private async Task HandleUpdateClicked()
    {
        await _windowManager.ShowDialogAsync(
            new AccountUpdateDetailViewModel(_windowManager, _eventAggregator, _httpClientFactory, Account.AccountId),
            null, SetOwnerToThis());
    }

    private async Task AddWarning()
    {
        await _windowManager.ShowDialogAsync(
            new AccountWarningDetailViewModel(Account, _windowManager, _eventAggregator, _httpClientFactory),
            null, SetOwnerToThis());
    }

    private async Task BanVehicle()
    {
        await _windowManager.ShowDialogAsync(
            new BannedVehicleViewModel(Account, _windowManager, _eventAggregator, _httpClientFactory),
            null, SetOwnerToThis());
    }
}
