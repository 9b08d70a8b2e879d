/*
 * Deletes the account shown by this screen, or, when the repository reports tows for it, offers to
 * mark it inactive instead. Deletion only proceeds after a confirmation dialog and a true result
 * from the repository. It then shows a success notice, publishes an account-delete AppEvent
 * through the event aggregator, and closes the screen. Failures appear in the screen's
 * notification area.
 */
using Caliburn.Micro;
using Common.Classes;
using Common.DTOs;
using Common.DTOs.Account;
using Common.DTOs.OnHold;
using Dispatch.Classes;
using Dispatch.Exceptions;
using Dispatch.Models;
using FluentValidation;
using System;
using System.Threading.Tasks;

namespace Dispatch.ViewModels.Account
{
    public partial class AccountDetailViewModel : Screen, IHandle<AppEvent>
    {
        public async Task Delete()
        {
            if (Account == null)
            {
                return;
            }

            try
            {
                if (Account != null && await _accountRepository.HasTows(Account.AccountId) == true)
                {
                    // Short-circuit: SetAccountInactive runs only if the user confirms. The screen
                    // closes only when both return true.
                    if (await ConfirmSetInactive() == true && await SetAccountInactive() == true)
                    {
                        await TryCloseAsync();
                    }

                    // Accounts with tows never reach the delete dialog, whatever the user chose.
                    return;
                }

            }
            catch (AppException ex)
            {
                NotificationHandler.ShowNotification("Unable to Determine Tows. Will not Delete.", ex.Message, Notification.Wpf.NotificationType.Error, "AccountDetailNotificationArea");
                // Without the tow result the code cannot choose between inactivation and deletion,
                // so it stops.
                return;

            }

            // Only an explicit true result continues; false or null cancels.
            if (await _windowManager.ShowDialogAsync
                    (new ConfirmationDialogViewModel("Are you sure you want to delete this account?", "Delete", "Cancel"), null, SetOwnerToThis()) == true)
            {
                try
                {
                    if (await _accountRepository.Delete(Account!.AccountId) == true)
                    {
                        NotificationHandler.ShowNotification("Account Deleted", "Account was successfully deleted", Notification.Wpf.NotificationType.Success, expirationTime: 5000);

                        // Published before closing so other listeners can refresh their account
                        // data.
                        await _eventAggregator.PublishOnBackgroundThreadAsync(new AppEvent()
                        {
                            Action = ActionType.Delete,
                            Entity = Entity.Account
                        });

                        await TryCloseAsync();
                    }
                    else
                    {
                        NotificationHandler.ShowNotification("Unable to Delete Account", "See log for details.", Notification.Wpf.NotificationType.Error, "AccountDetailNotificationArea");
                    }
                }
                catch (AppException ex)
                {
                    NotificationHandler.ShowNotification("Unable to Delete Account", ex.Message, Notification.Wpf.NotificationType.Error, "AccountDetailNotificationArea");
                }
            }
        }
    }
}
