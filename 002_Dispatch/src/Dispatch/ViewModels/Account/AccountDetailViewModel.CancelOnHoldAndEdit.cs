/*
 * Removes an on hold after the user confirms, then reloads the on holds and posts the removal to
 * Slack, and opens the property management dialog for editing the account.
 */
using AutoMapper;
using Caliburn.Micro;
using Dispatch.Classes;
using Dispatch.Exceptions;
using Dispatch.Models;
using Dispatch.Services;
using Dispatch.Static;
using Dispatch.ViewModels.PropertyManagement;
using Notification.Wpf;
using System;
using System.Net.Http.Json;
using System.Runtime.CompilerServices;
using System.Text.Json.Serialization;
using System.Text.Json;
using System.Threading.Tasks;
using System.Windows.Controls;
using Common.DTOs.OnHold;
using System.Dynamic;
using System.Windows;
using System.Diagnostics.Metrics;
using System.Net.Http.Headers;
using System.Threading.Channels;

namespace Dispatch.ViewModels.Account
{
    public partial class AccountDetailViewModel : Screen, IHandle<AppEvent>
    {
        public async Task CancelOnHold(OnHoldDto onHold)
        {
            // A null on hold returns at once, before any dialog is shown.
            if (onHold == null)
                return;

            var confirmed = await _windowManager.ShowDialogAsync(new ConfirmationDialogViewModel("Remove this on hold?", "Remove", "Cancel", ""), null, this.SetOwnerToThis());

            // The dialog result is a nullable bool, so a closed dialog (null) counts as a cancel,
            // the same as false.
            if (confirmed != true)
                return;

            try
            {
                // The delete is recorded against the current user's id, so a user must be signed
                // in.
                var success = await _onHoldRepository.Delete(onHold.OnHoldId, AppState.CurrentUser.UserId);

                if (success)
                {
                    // The list reloads before the Slack post, and both run only when the delete
                    // reports success.
                    await this.GetOnholds();
                    await this.PostOnHoldRemovalToSlack(onHold);
                }
                else
                {
                    NotificationHandler.ShowNotification("Unable to delete on hold.", "See log for details.", NotificationType.Error, "AccountDetailNotificationArea");
                }
            }
            catch (AppException ex)
            {
                // Only AppException is caught here, so any other exception reaches the caller.
                NotificationHandler.ShowNotification("Unable to delete on hold.", ex.Message, NotificationType.Error, "AccountDetailNotificationArea");
            }
        }

        public async Task EditAccount()
        {
            // Account must be loaded first, since its location and account ids are read without a
            // null check.
            await _windowManager.ShowDialogAsync(new ChangePropertyManagementViewModel(Account!.LocationId, Account.AccountId, _windowManager, _eventAggregator, _httpClientFactory, _mapper), null, this.SetOwnerToThis());
        }
    }
}
