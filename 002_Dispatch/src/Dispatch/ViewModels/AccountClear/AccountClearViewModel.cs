/*
 * Records a new account clear. The constructor seeds a model with the current time and the current
 * user as dispatcher. The view binds to AccountClear and to the two providers, and AccountSelected
 * narrows the driver provider to the chosen account's location. Save validates the model, copies
 * the account's location onto it and posts it through the repository. On success it publishes a
 * LoadAccountsClear event and closes; on failure it shows a message in the form's own notification
 * area and stays open.
 */
using Caliburn.Micro;
using Common.Classes;
using Dispatch.Classes;
using Dispatch.Exceptions;
using Dispatch.Models;
using Dispatch.Models.AccountClear;
using Dispatch.Providers;
using Dispatch.Services;
using Dispatch.Static;
using Dispatch.Validation;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Net.Http;
using System.Threading.Tasks;

namespace Dispatch.ViewModels.AccountClear
{
    [ExcludeFromCodeCoverage]
    [SuppressMessage(category: "ReSharper", checkId: "ClassNeverInstantiated.Global")]
    public class AccountClearViewModel : Screen
    {
        private readonly AccountClearRepository _accountClearRepository;
        private readonly IEventAggregator _eventAggregator;
        private readonly IWindowManager _windowManager;

        public AccountClearViewModel(
            IWindowManager windowManager,
            IEventAggregator eventAggregator,
            IHttpClientFactory httpClientFactory)
        {
            _windowManager = windowManager;
            _eventAggregator = eventAggregator;
            // The repository is built here from the factory rather than injected, so each instance
            // of this screen owns its own repository.
            _accountClearRepository = new AccountClearRepository(httpClientFactory);

            // GetNewAccountClear reads AppState.CurrentUser.UserId, so a current user must be set
            // before this screen is constructed.
            AccountClear = GetNewAccountClear();
        }

        public AccountClearModel AccountClear
        {
            get => _accountClear;
            set
            {
                // Skipping an equal value avoids raising a change notification when the binding
                // writes back the same model.
                if (Equals(_accountClear, value))
                {
                    return;
                }

                _accountClear = value;
                NotifyOfPropertyChange(() => AccountClear);
            }
        }

        public AccountProvider AccountProvider
        {
            get => _accountProvider;
            set
            {
                if (Equals(_accountProvider, value))
                {
                    return;
                }

                _accountProvider = value;
                NotifyOfPropertyChange(() => AccountProvider);
            }
        }

        public DriverProvider DriverProvider
        {
            get => _driverProvider;
            set
            {
                if (Equals(_driverProvider, value))
                {
                    return;
                }

                _driverProvider = value;
                NotifyOfPropertyChange(() => DriverProvider);
            }
        }

        #region Event Handlers

        /// <summary>
        /// This replaces DriverProvider.Locations with a one-element list holding the account's
        /// location; for example, an account at location 4 limits the drivers to locations [4].
        /// When no account is selected, the previous locations are left as they were.
        /// </summary>
        public void AccountSelected()
        {
            if (AccountClear.Account != null)
            {
                DriverProvider.Locations = new List<int> { AccountClear.Account.LocationId };
            }
        }

        #endregion

        #region Commands

        public async Task CloseWindow()
        {
            await TryCloseAsync();
        }

        public async Task Save()
        {
            // When Validate returns false, Save stops here and the repository is never called.
            if (!await ValidationHelper.Validate(_windowManager, new AccountClearValidator(), AccountClear))
            {
                return;
            }

            try
            {
                // The location is copied from the selected account at save time, so it always
                // follows the account chosen last.
                AccountClear.LocationId = AccountClear.Account.LocationId;
                var insertId = await _accountClearRepository.Create(AccountClear);
                // The repository result is treated as an insert id: -1 or lower counts as a
                // failure and keeps the window open with a generic message.
                if (insertId > -1)
                {
                    // AccountsClearViewModel handles this event by reloading its list; the publish
                    // is awaited before the window closes.
                    await _eventAggregator.PublishOnBackgroundThreadAsync(
                        new AppEvent
                        {
                            Action = ActionType.LoadAccountsClear,
                            Entity = Entity.Dispatch
                        });

                    await TryCloseAsync();
                }
                else
                {
                    NotificationHandler.ShowNotification(
                        title: "Unable to Save Account Clear",
                        message: "See log for details.",
                        areaName: "AccountClearNotificationArea");
                }
            }
            catch (AppException e)
            {
                // Only AppException is caught here, and its message is shown as is; any other
                // exception type propagates out of Save.
                NotificationHandler.ShowNotification(
                    title: "Unable to Save Account Clear",
                    message: e.Message,
                    areaName: "AccountClearNotificationArea");
            }
        }

        #endregion

        #region Private Methods

        private AccountClearModel GetNewAccountClear()
        {
            return new AccountClearModel
            {
                ReportedDateTime = DateTime.Now,
                DispatcherId = AppState.CurrentUser.UserId
            };
        }

        #endregion

        private AccountClearModel _accountClear;
        /// <summary>
        /// This initializer reads AppState.SelectedLocations when the instance is created, so the
        /// account provider starts with the locations selected at that moment.
        /// </summary>
        private AccountProvider _accountProvider = new AccountProvider
        {
            Locations = AppState.SelectedLocations
        };
        /// <summary>
        /// The driver provider starts without locations set here; AccountSelected fills them in
        /// once an account is picked.
        /// </summary>
        private DriverProvider _driverProvider = new DriverProvider();
    }
}
