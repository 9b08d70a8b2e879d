/*
 * Backs a Caliburn.Micro screen that edits an existing sign order or creates a new one. The
 * constructor overload chosen sets the mode: given an id, it loads the order through
 * SignRepository and enters edit mode; the other overloads build a fresh order from the signed-in
 * user, with or without an account. Save validates the order, then updates or creates it,
 * publishes refresh events and closes the window. Creating an order offers to post it to Slack. An
 * update that first assigns an unassigned order stamps it as completed and marks the matching
 * pending account's signs installed and paid.
 */
using Caliburn.Micro;
using Common.DTOs.Account;
using Common.DTOs.PendingAccount;
using Common.DTOs.Sign;
using Dispatch.Classes;
using Dispatch.Exceptions;
using Dispatch.Models;
using Dispatch.Providers;
using Dispatch.Services;
using Dispatch.Static;
using Dispatch.Validation;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using AutoMapper;
using Common.Classes;
using Notification.Wpf;
using System.Net.Http;

namespace Dispatch.ViewModels.Signs
{
    public class SignDetailViewModel : Screen
    {
        #region Fields

        private readonly IEventAggregator _eventAggregator;

        private readonly IMapper _mapper;

        private readonly PendingAccountRepository _pendingAccountRepository;

        private readonly SignRepository _signRepository;

        private readonly IWindowManager _windowManager;

        /// <summary>
        /// True only when the screen was built with an order id; it drives CanDelete,
        /// CanPostToSlack and whether Save updates or creates.
        /// </summary>
        private bool _editing = false;

        /// <summary>
        /// Set once a loaded order already has AssignedTo, so UpdateSign does not stamp completion
        /// a second time.
        /// </summary>
        private bool _isCompleted = false;

        private AccountProvider _accountProvider = new AccountProvider();

        private List<LocationModel> _locations;

        private string _screenTitle = string.Empty;

        private SignDetailDto _sign;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Edit mode: GetSign is started without being awaited, so Sign is filled in when the load
        /// finishes; id 42 gives the title "Editing Sign Order (42)".
        /// </summary>
        public SignDetailViewModel(int id, IWindowManager windowManager, IEventAggregator eventAggregator, IMapper mapper, IHttpClientFactory httpClientFactory)
        {
            _windowManager = windowManager;
            _eventAggregator = eventAggregator;
            _mapper = mapper;
            _signRepository = new SignRepository(httpClientFactory);
            _pendingAccountRepository = new PendingAccountRepository(httpClientFactory);
            GetSign(id);
            _editing = true;
            GetLocations();
            ScreenTitle = $"Editing Sign Order ({id})";
        }

        /// <summary>
        /// New order with no account, so CreateNewSign leaves Description empty.
        /// </summary>
        public SignDetailViewModel(IWindowManager windowManager, IEventAggregator eventAggregator, IMapper mapper, IHttpClientFactory httpClientFactory)
        {
            _windowManager = windowManager;
            _eventAggregator = eventAggregator;
            _mapper = mapper;
            _signRepository = new SignRepository(httpClientFactory);
            Sign = CreateNewSign(null);
            GetLocations();
            ScreenTitle = " New Sign Order";
        }

        /// <summary>
        /// New order for a given account; Description starts as "NEW CONTRACT" and ScreenTitle
        /// keeps its empty default.
        /// </summary>
        public SignDetailViewModel(AccountNameDto account, IWindowManager windowManager, IEventAggregator eventAggregator, IMapper mapper, IHttpClientFactory httpClientFactory)
        {
            _windowManager = windowManager;
            _eventAggregator = eventAggregator;
            _mapper = mapper;
            _signRepository = new SignRepository(httpClientFactory);
            Sign = CreateNewSign(account);
            GetLocations();
        }

        #endregion Constructors

        #region Properties

        public AccountProvider AccountProvider
        {
            get { return _accountProvider; }
            set
            {
                if (Equals(_accountProvider, value)) { return; }

                _accountProvider = value;
                NotifyOfPropertyChange(nameof(AccountProvider));
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance can delete.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance can delete; otherwise, <c>false</c>.
        /// </value>
        public bool CanDelete
        {
            // Caliburn.Micro binds this guard to the Delete action, so deleting is only offered
            // for a loaded order.
            get { return _editing; }
        }

        /// <summary>
        /// Gets a value indicating whether this instance can post to slack.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance can post to slack; otherwise, <c>false</c>.
        /// </value>
        public bool CanPostToSlack
        {
            get { return _editing; }
        }

        public List<LocationModel> Locations
        {
            get { return _locations; }
            set
            {
                if (Equals(_locations, value)) { return; }

                _locations = value;
                NotifyOfPropertyChange(nameof(Locations));
            }
        }

        public string ScreenTitle
        {
            get { return _screenTitle; }
            set
            {
                // Ordinal comparison, so only an exact text change raises a notification.
                if (string.Equals(_screenTitle, value, StringComparison.Ordinal)) { return; }

                _screenTitle = value;
                NotifyOfPropertyChange(nameof(ScreenTitle));
            }
        }

        public SignDetailDto Sign
        {
            get { return _sign; }
            set
            {
                // No change notification is raised when the new value Equals the current one.
                if (Equals(_sign, value)) { return; }

                _sign = value;
                NotifyOfPropertyChange(nameof(Sign));
            }
        }

        #endregion Properties

        #region Methods

        public async Task CloseWindow()
        {
            await TryCloseAsync();
        }

        /// <summary>
        /// Deletes this instance.
        /// </summary>
        public async Task Delete()
        {
            // Cancelling the dialog returns before the repository is called.
            if (!await ConfirmDeletion()) { return; }

            try
            {
                var success = await _signRepository.Delete(Sign.Id);
                // A false result and an AppException both end in a notification in the screen's
                // own notification area, and the window stays open.
                if (success)
                {
                    // Published so other screens can refresh their sign data before this window
                    // closes.
                    await _eventAggregator.PublishOnBackgroundThreadAsync(new AppEvent { Action = ActionType.Updated, Entity = Entity.Sign });
                    await TryCloseAsync();
                }
                else
                {
                    NotificationHandler.ShowNotification("Unable to Delete Sign Order", "See log for details.", NotificationType.Notification, "SignDetailNotificationArea");
                }
            }
            catch (AppException e)
            {
                NotificationHandler.ShowNotification("Unable to Delete Sign Order", e.Message, NotificationType.Notification, "SignDetailNotificationArea");
            }
        }
        public async Task PostToSlack()
        {
            await SendToSlack(Sign);
        }

        /// <summary>
        /// Saves this instance.
        /// </summary>
        public async Task Save()
        {
            // Invalid input returns here, leaving the window and its edits open.
            var valid = await ValidationHelper.Validate(_windowManager, new SignValidator(), Sign, false);
            if (!valid) { return; }

            var success = false;
            if (_editing)
            {
                success = await UpdateSign();
            }
            else
            {
                success = await CreateSign();
            }

            if (success)
            {
                await _eventAggregator.PublishOnBackgroundThreadAsync(new AppEvent { Action = ActionType.Updated, Entity = Entity.Sign });
                // Also sends a ClientEvent carrying the order's LocationId as a one-item list.
                await _eventAggregator.PublishOnBackgroundThreadAsync(new ClientEvent { Entity = Entity.Sign, Action = ActionType.Updated, Locations = new List<int> { Sign.LocationId } });
                // The window closes only after a successful save; on failure the user keeps the
                // unsaved edits.
                await TryCloseAsync();
            }
        }
        public void SetLocation() 
        {
            // Replaces the provider's location list with just the order's current location.
            AccountProvider.Locations = new List<int> { Sign.LocationId };
        }

        private static SignDetailDto CreateNewSign(AccountNameDto account)
        {
            // New orders start at the signed-in user's location and record that user and the
            // current local time as the entry.
            return new SignDetailDto
            {
                LocationId = AppState.Token.User.LocationId,
                EnteredByNavigation = AppState.Token.User,
                EnteredDateTime = DateTime.Now,
                Description = account == null ? string.Empty : "NEW CONTRACT",
                Account = account
            };
        }

        private async Task<bool> ConfirmDeletion()
        {
            // The dialog is owned by this screen's window through SetOwnerToThis, and its result
            // is cast straight to bool.
            var result = await _windowManager.ShowDialogAsync(new ConfirmationDialogViewModel("Delete this sign order?", "Delete", "Cancel"), null, SetOwnerToThis());
            return (bool)result;
        }

        private async Task<bool> CreateSign()
        {
            try
            {
                var sign = _mapper.Map<SignCreateUpdateModel>(Sign);
                // Create returns a number, and only a value above zero counts as success; for
                // example, 0 fails.
                var success = await _signRepository.Create(sign) > 0;

                if (success)
                {
                    // The Slack offer comes only after a successful create; declining it still
                    // leaves the create reported as a success.
                    await SendToSlack(Sign);
                }

                return success;
            }
            catch (AppException e)
            {
                NotificationHandler.ShowNotification("Unable to Create Sign Order", e.Message, NotificationType.Notification, "SignDetailNotificationArea");
                return false;
            }
        }

        private void GetLocations()
        {
            try
            {
                // Locations come from the app-wide AppState cache rather than a new request.
                Locations = AppState.Locations;
            }
            catch (Exception e)
            {
                NotificationHandler.ShowNotification("Unable to Load Locations", e.Message, NotificationType.Notification, "SignDetailNotificationArea");
            }
        }

        private async Task GetSign(int id)
        {
            try
            {
                Sign = await _signRepository.Get(id);

                // An order loaded with an AssignedTo value is treated as already completed.
                if (Sign.AssignedTo.HasValue) { _isCompleted = true; }
            }
            catch (AppException e)
            {
                // No notification area is passed here, unlike the other notifications in this
                // class.
                NotificationHandler.ShowNotification("Unable to Load Sign Order", e.Message, NotificationType.Notification);
            }
        }

        private async Task SendToSlack(SignDetailDto sign)
        {
            var postToSlack = await _windowManager.ShowDialogAsync(new ConfirmationDialogViewModel("Post sign order on Slack?", "Yes", "No"));
            // GetValueOrDefault treats a null result, as when the dialog is closed without a
            // choice, the same as "No".
            if (!postToSlack.GetValueOrDefault())
            {
                return;
            }

            // Builds "name: address1, city (description)"; for example, name "A", address "B",
            // city "C" and description "NEW CONTRACT" give "A: B, C (NEW CONTRACT)".
            var slackMessage = $"{sign.Account.PropertyName}: {sign.Account.PropertyAddress1}, {sign.Account.PropertyCity}";
            slackMessage += $" ({sign.Description})";

            // Defaults are looked up by the Sign property's LocationId, not the parameter's;
            // missing defaults or a blank channel end the method without posting or a message.
            var defaults = AppState.GetDefaultValues(Sign.LocationId);
            if (defaults == null)
            {
                return;
            }

            var slackClient = new SlackClient(defaults.SlackToken);
            var channel = defaults.SlackSignRequestChannel;
            if (string.IsNullOrWhiteSpace(channel))
            {
                return;
            }

            await slackClient.PostMessageAsync(channel, slackMessage);
        }
        private dynamic SetOwnerToThis()
        {
            dynamic settings = new System.Dynamic.ExpandoObject();
            // Owner is null when the view is not a Window.
            settings.Owner = GetView() as System.Windows.Window;
            return settings;
        }
        private async Task UpdatePendingAccount(int accountId)
        {
            // An account with no pending record makes this a no-op.
            var pendingAccount = await _pendingAccountRepository.GetByAccount(accountId);
            if (pendingAccount is null)
            {
                return;
            }

            // Installing signs sets both flags at once; neither is set on its own.
            pendingAccount.SignsInstalled = true;
            pendingAccount.SignsPaid = true;

            try
            {
                var success = await _pendingAccountRepository.Update(pendingAccount);
                if (success)
                {
                    // Success is shown as a Warning-type notice that expires after 3000 ms.
                    NotificationHandler.ShowNotification("Updated", "Signs updated for pending account.", NotificationType.Warning, expirationTime: 3000);
                }
                else
                {
                    NotificationHandler.ShowNotification("Unable to update pending account.", "See log for details.", NotificationType.Error);
                }
            }
            catch (AppException e)
            {
                NotificationHandler.ShowNotification("Unable to update pending account.", e.Message, NotificationType.Error);
            }
        }

        private async Task<bool> UpdateSign()
        {
            var signInstalled = false;

            // This is used when installers mark the sign as installed by assigning it to themselves.
            if (!_isCompleted && Sign.AssignedToNavigation != null)
            {
                // The completion is credited to the current user and timestamped now, and
                // signInstalled is set so the pending account is updated after the save succeeds.
                Sign.CompletedBy = AppState.CurrentUser.UserId;
                Sign.CompletedDateTime = DateTime.Now;
                signInstalled = true;
            }
            
            try
            {
                // Mapping happens after the completion stamps, so the mapped model is built from
                // the updated Sign.
                var sign = _mapper.Map<SignCreateUpdateModel>(Sign);
                var success = await _signRepository.Update(sign);
                if (success)
                {
                    // This PendingAccount refresh event is published after every successful
                    // update, whether or not a sign was installed.
                    await _eventAggregator.PublishOnBackgroundThreadAsync(new AppEvent { Action = ActionType.Updated, Entity = Entity.PendingAccount });
                    if (signInstalled)
                    {
                        // The pending account is found by the mapped model's AccountId.
                        await UpdatePendingAccount(sign.AccountId);
                    }
                }

                return success;
            }
            catch (AppException e)
            {
                NotificationHandler.ShowNotification("Unable to Update Sign Order", e.Message, NotificationType.Notification, "SignDetailNotificationArea");
                return false;
            }
        }

        #endregion Methods
    }
}
