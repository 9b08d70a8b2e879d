/*
 * Drives a dialog for creating or editing one account update record. The first constructor builds
 * a fresh record for an account and leaves the screen in create mode. The second loads an existing
 * record by its id and sets _editing, which switches Save to update and enables deleting. Save
 * validates the record before calling the repository, and delete asks for confirmation first.
 * Successful saves and deletes both publish a save event for account updates and close the window,
 * while repository errors appear as notifications in the dialog's notification area.
 */
using Caliburn.Micro;
using Common.Classes;
using Common.DTOs.AccountUpdate;
using Dispatch.Classes;
using Dispatch.Exceptions;
using Dispatch.Models;
using Dispatch.Services;
using Dispatch.Static;
using Dispatch.Validation;
using Dispatch.ViewModels.AccountUpdateLog;
using System;
using System.ComponentModel;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows;

namespace Dispatch.ViewModels.AccountUpdate
{
    public class AccountUpdateDetailViewModel : Screen
    {
        private readonly AccountUpdateRepository _accountUpdateRepository;
        /// <summary>
        /// Set only by the id-loading constructor; it chooses update over create in Save and
        /// enables deletion.
        /// </summary>
        private readonly bool _editing;
        private readonly IEventAggregator _eventAggregator;
        private readonly IHttpClientFactory _httpClientFactory;
        private readonly IWindowManager _windowManager;
        private AccountUpdateDto _accountUpdate;

        public AccountUpdateDetailViewModel(
            IWindowManager windowManager,
            IEventAggregator eventAggregator,
            IHttpClientFactory httpClientFactory,
            int accountId)
        {
            _accountUpdateRepository = new AccountUpdateRepository(httpClientFactory);
            _eventAggregator = eventAggregator;
            _httpClientFactory = httpClientFactory;
            _windowManager = windowManager;

            // The new record is stamped with the current user and local time here, at
            // construction, not at save time.
            AccountUpdate = GetNewAccountUpdate(accountId);
        }

        public AccountUpdateDetailViewModel(
            int accountUpdateId,
            IWindowManager windowManager,
            IEventAggregator eventAggregator,
            IHttpClientFactory httpClientFactory)
        {
            _accountUpdateRepository = new AccountUpdateRepository(httpClientFactory);
            _eventAggregator = eventAggregator;
            _httpClientFactory = httpClientFactory;
            _windowManager = windowManager;

            // The load is started without being awaited. When the record arrives, the
            // AccountUpdate setter raises change notification and bound fields fill in then. If
            // loading throws AppException, AccountUpdate keeps its initial null.
            GetAccountUpdate(accountUpdateId);
            _editing = true;
        }

        public AccountUpdateDto AccountUpdate
        {
            get => _accountUpdate;
            set
            {
                // Skips the change notification when Equals reports the incoming record as the
                // current one.
                if (Equals(_accountUpdate, value))
                {
                    return;
                }
                _accountUpdate = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(AccountUpdate)));
            }
        }

        /// <summary>
        /// Caliburn.Micro pairs this property with DeleteAccountUpdate by name, so the delete
        /// action is enabled only for a loaded existing record.
        /// </summary>
        public bool CanDeleteAccountUpdate => _editing;

        public async Task CloseWindow()
        {
            await TryCloseAsync();
        }

        public async Task DeleteAccountUpdate()
        {
            var confirmationDialog = new ConfirmationDialogViewModel("Delete this account update?",
                "Delete", "Cancel", "");
            var result = await _windowManager.ShowDialogAsync(confirmationDialog);
            // ShowDialogAsync yields a nullable bool. Both false and null (dialog dismissed)
            // cancel the delete.
            if (result != true)
            {
                return;
            }

            try
            {
                // The repository receives the current user's id along with the record id. A false
                // result means the call failed without throwing, so the message points to the log
                // instead of an exception text.
                var success = await _accountUpdateRepository.Delete(AccountUpdate.AccountUpdateId,
                    AppState.CurrentUser.UserId);
                if (success)
                {
                    await PublishAndClose();
                }
                else
                {
                    NotificationHandler.ShowNotification(
                        "Unable to Delete Account Update",
                        "See log for details.",
                        areaName: "AccountUpdateDetailNotificationArea");
                }
            }
            catch (AppException ex)
            {
                NotificationHandler.ShowNotification(
                    "Unable to Delete Account Update",
                    ex.Message,
                    areaName: "AccountUpdateDetailNotificationArea");
            }
        }

        public async Task Save()
        {
            var validator = new AccountUpdateValidator();
            // A false result means the record failed AccountUpdateValidator. The window stays open
            // so the user can correct it.
            var validationPassed = await ValidationHelper.Validate(_windowManager, validator, AccountUpdate, false);
            if (!validationPassed)
            {
                return;
            }

            // The create and update helpers each catch AppException and return false, so only a
            // true result closes the window.
            var success = _editing
                ? await UpdateAccountUpdate(AccountUpdate)
                : await CreateAccountUpdate(AccountUpdate);

            if (success)
            {
                await PublishAndClose();
            }
        }

        public async Task ShowUpdateLog()
        {
            var confirmationDialog = new AccountUpdateLogsViewModel(AccountUpdate.AccountUpdateId, _httpClientFactory);
            // The log dialog is owned by this screen's window, through the settings built by
            // SetOwnerToThis.
            await _windowManager.ShowDialogAsync(confirmationDialog, null, SetOwnerToThis());
        }

        private async Task<bool> CreateAccountUpdate(AccountUpdateDto accountUpdate)
        {
            try
            {
                var success = await _accountUpdateRepository.Create(accountUpdate);
                return success;
            }
            catch (AppException ex)
            {
                NotificationHandler.ShowNotification(
                    "Unable to Save Account Update",
                    ex.Message,
                    areaName: "AccountUpdateDetailNotificationArea");
                return false;
            }
        }

        private async Task GetAccountUpdate(int accountUpdateId)
        {
            try
            {
                AccountUpdate = await _accountUpdateRepository.Get(accountUpdateId);
            }
            catch (AppException ex)
            {
                NotificationHandler.ShowNotification(
                    "Unable to Load Account Update",
                    ex.Message,
                    areaName: "AccountUpdateDetailNotificationArea");
            }
        }

        private AccountUpdateDto GetNewAccountUpdate(int accountId)
        {
            return new AccountUpdateDto
            {
                AccountId = accountId,
                EnteredBy = AppState.CurrentUser.UserId,
                EnteredDateTime = DateTime.Now
            };
        }

        private async Task PublishAndClose()
        {
            // The event is published as a save action even after a delete, so listeners refresh
            // account updates the same way in both cases.
            await _eventAggregator.PublishOnBackgroundThreadAsync(new AppEvent
            {
                Action = ActionType.Save,
                Entity = Entity.AccountUpdate
            });
            await CloseWindow();
        }

        private dynamic SetOwnerToThis()
        {
            dynamic settings = new System.Dynamic.ExpandoObject();
            // Owner becomes null if the view is not a Window, and the dialog then opens without an
            // owner.
            settings.Owner = GetView() as Window;
            return settings;
        }

        private async Task<bool> UpdateAccountUpdate(AccountUpdateDto accountUpdate)
        {
            // The updater id is written onto the passed record before the call, so it remains on
            // the bound DTO even when the update fails.
            accountUpdate.UpdatedBy = AppState.CurrentUser.UserId;

            try
            {
                var success = await _accountUpdateRepository.Update(accountUpdate);
                return success;
            }
            catch (AppException ex)
            {
                NotificationHandler.ShowNotification(
                    "Unable to Update Account Update",
                    ex.Message,
                    areaName: "AccountUpdateDetailNotificationArea");
                return false;
            }
        }
    }
}
