/*
 * Edits one banned vehicle in a dialog, built either with an account for a new record or with an
 * id that loads an existing one and sets _editing. Save picks Update or Create by _editing;
 * DeleteVehicle asks for confirmation first. On success both publish a Save event for
 * BannedVehicle and close the dialog. Repository failures come back either as false or 0, or as
 * AppException, and each shows a toast in the dialog's BannedVehicleNotificationArea while the
 * dialog stays open.
 */
using Caliburn.Micro;
using Common.Classes;
using Dispatch.Classes;
using Dispatch.Exceptions;
using Dispatch.Models;
using Dispatch.Models.Account;
using Dispatch.Services;
using Notification.Wpf;

namespace Dispatch.ViewModels.BannedVehicle
{
    /// <summary>
    /// Adds, edits or deletes a vehicle banned from an account (BannedVehicleView). Written from its view and its
    /// callers in AccountDetailViewModel (AddBannedVehicle, BanVehicle: new; ShowBannedVehicleDetail,
    /// HandleSelectedBannedVehicleAsync: by id).
    /// </summary>
    public class BannedVehicleViewModel : Screen
    {
        private readonly BannedVehicleRepository _bannedVehicleRepository;
        /// <summary>
        /// Set only by the id constructor; it drives CanDeleteVehicle and Save's choice of Update
        /// over Create.
        /// </summary>
        private readonly bool _editing;
        private readonly IEventAggregator _eventAggregator;
        private readonly IWindowManager _windowManager;

        private BannedVehicleModel bannedVehicle;

        /// <summary>
        /// New banned vehicle of the account
        /// </summary>
        public BannedVehicleViewModel(AccountDetailModel account, IWindowManager windowManager,
            IEventAggregator eventAggregator, IHttpClientFactory httpClientFactory)
        {
            _windowManager = windowManager;
            _eventAggregator = eventAggregator;
            _bannedVehicleRepository = new BannedVehicleRepository(httpClientFactory);

            // PropertyId takes the account id; the rest of the model starts empty for the form.
            BannedVehicle = new BannedVehicleModel { PropertyId = account.AccountId };
        }

        /// <summary>
        /// Existing banned vehicle
        /// </summary>
        public BannedVehicleViewModel(int id, IWindowManager windowManager, IEventAggregator eventAggregator,
            IHttpClientFactory httpClientFactory)
        {
            _windowManager = windowManager;
            _eventAggregator = eventAggregator;
            _bannedVehicleRepository = new BannedVehicleRepository(httpClientFactory);
            _editing = true;

            // Not awaited: the constructor returns before the record arrives, so BannedVehicle is
            // null until the load finishes and the setter notifies the view.
            GetBannedVehicle(id);
        }

        public BannedVehicleModel BannedVehicle
        {
            get => bannedVehicle;
            set
            {
                if (Equals(bannedVehicle, value)) return;
                bannedVehicle = value;
                NotifyOfPropertyChange(() => BannedVehicle);
            }
        }

        /// <summary>
        /// Caliburn's Can-prefix guard enables DeleteVehicle only for an existing record; it never
        /// changes after construction.
        /// </summary>
        public bool CanDeleteVehicle => _editing;

        public async Task CloseWindow()
        {
            await TryCloseAsync();
        }

        public async Task DeleteVehicle()
        {
            // Anything but an explicit yes, including null from closing the dialog, cancels the
            // delete.
            if (await _windowManager.ShowDialogAsync(
                    new ConfirmationDialogViewModel("Delete this banned vehicle?", "Delete", "Cancel")) != true)
                return;

            try
            {
                // A false result shows a generic message, while an AppException carries the API's
                // own text.
                if (await _bannedVehicleRepository.Delete(BannedVehicle.Id))
                    await PublishAndClose();
                else
                    NotificationHandler.ShowNotification("Unable to Delete Banned Vehicle", "See log for details.",
                        NotificationType.Error, "BannedVehicleNotificationArea");
            }
            catch (AppException e)
            {
                NotificationHandler.ShowNotification("Unable to Delete Banned Vehicle", e.Message,
                    NotificationType.Error, "BannedVehicleNotificationArea");
            }
        }

        public async Task Save()
        {
            try
            {
                bool success;
                // Create returns the new record's id, so any id above 0 counts as saved.
                if (_editing)
                    success = await _bannedVehicleRepository.Update(BannedVehicle);
                else
                    success = await _bannedVehicleRepository.Create(BannedVehicle) > 0;

                if (success)
                    await PublishAndClose();
                else
                    NotificationHandler.ShowNotification("Unable to Save Banned Vehicle", "See log for details.",
                        NotificationType.Error, "BannedVehicleNotificationArea");
            }
            catch (AppException e)
            {
                NotificationHandler.ShowNotification("Unable to Save Banned Vehicle", e.Message,
                    NotificationType.Error, "BannedVehicleNotificationArea");
            }
        }

        /// <summary>
        /// async void lets the constructor start the load; no area name is passed, so a failure
        /// shows on the desktop.
        /// </summary>
        private async void GetBannedVehicle(int id)
        {
            try
            {
                BannedVehicle = await _bannedVehicleRepository.Get(id);
            }
            catch (AppException e)
            {
                NotificationHandler.ShowNotification("Unable to Load Banned Vehicle", e.Message,
                    NotificationType.Error);
            }
        }

        private async Task PublishAndClose()
        {
            // Subscribers filter on Entity, as DoNotTowViewModel.HandleAsync does for DoNotTow; no
            // id is sent, so they reload rather than patch.
            await _eventAggregator.PublishOnBackgroundThreadAsync(new AppEvent
            {
                Action = ActionType.Save,
                Entity = Entity.BannedVehicle
            });

            // Closing waits for the publish, so the dialog stays open if publishing throws.
            await TryCloseAsync();
        }
    }
}
