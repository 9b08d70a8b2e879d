/*
 * Lets the user either pick an existing property management company for an account or start adding
 * a new one from typed text. A selected item with a positive ManagementId leads to saving: the
 * account repository updates the account, an Updated AppEvent is published, and the window closes.
 * Otherwise, text longer than two characters opens a detail dialog for a new company, owned by
 * this window. This window closes when that dialog returns true or when an Added property
 * management event arrives through the event aggregator. HelpText, SaveButtonEnabled and
 * SaveButtonText are all derived from the same two inputs, so each setter raises change
 * notifications for them.
 */
using System;
using System.Dynamic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using AutoMapper;
using Caliburn.Micro;
using Common.Classes;
using Dispatch.Classes;
using Dispatch.Exceptions;
using Dispatch.Models;
using Dispatch.Providers;
using Dispatch.Services;
using Notification.Wpf;

namespace Dispatch.ViewModels.PropertyManagement
{
    public class ChangePropertyManagementViewModel : Screen, IHandle<AppEvent>
    {
        #region Member Variables

        private readonly int _accountId;
        private readonly AccountRepository _accountRepository;
        private readonly IEventAggregator _eventAggregator;
        private readonly IHttpClientFactory _httpClientFactory;
        private readonly int _locationId;
        private readonly IMapper _mapper;
        private readonly IWindowManager _windowManager;
        private string _propManagementText;
        private PropertyManagementNameModel _propertyManagement = new PropertyManagementNameModel();
        private PropertyManagementProvider _propertyMgmtProvider = new PropertyManagementProvider();

        #endregion Member Variables

        #region Constructors

        public ChangePropertyManagementViewModel(int locationId, int accountId, IWindowManager windowManager,
            IEventAggregator eventAggregator, IHttpClientFactory httpClientFactory, IMapper mapper)
        {
            _locationId = locationId;
            _accountId = accountId;
            _windowManager = windowManager;
            _eventAggregator = eventAggregator;
            // This subscription stays active until OnScreenClosing unsubscribes, so HandleAsync
            // runs on a background thread for every published AppEvent.
            _eventAggregator.SubscribeOnBackgroundThread(this);
            _httpClientFactory = httpClientFactory;
            _mapper = mapper;
            _accountRepository = new AccountRepository(_mapper, httpClientFactory);
            PropertyMgmtProvider.Locations = null;
        }

        #endregion Constructors

        #region Properties

        public string HelpText
        {
            get
            {
                if (PropertyManagement?.ManagementId > 0)
                    return "To change to this management company, click the 'Save' button";
                // A null selection or text makes the lifted comparisons false. For example, "Acme"
                // (length 4) with no selection gives the Add hint, while "AB" (length 2) gives an
                // empty string.
                return PropManagementText?.Length > 2 ? "To add this new management company, click on the 'Add' button." : string.Empty;
            }
        }

        public PropertyManagementNameModel PropertyManagement
        {
            get => _propertyManagement;
            set
            {
                // Setting the same instance again raises no notifications, so the dependent button
                // and help bindings are refreshed only on a real change.
                if (Equals(_propertyManagement, value)) return;
                _propertyManagement = value;
                NotifyOfPropertyChange(() => HelpText);
                NotifyOfPropertyChange(() => SaveButtonEnabled);
                NotifyOfPropertyChange(() => SaveButtonText);
                NotifyOfPropertyChange(() => PropertyManagement);
            }
        }

        public PropertyManagementProvider PropertyMgmtProvider
        {
            get => _propertyMgmtProvider;
            set
            {
                if (Equals(_propertyMgmtProvider, value)) return;
                _propertyMgmtProvider = value;
                NotifyOfPropertyChange(() => PropertyMgmtProvider);
            }
        }

        public string PropManagementText
        {
            get => _propManagementText;
            set
            {
                if (string.Equals(_propManagementText, value, StringComparison.Ordinal)) return;
                _propManagementText = value;
                NotifyOfPropertyChange(() => HelpText);
                NotifyOfPropertyChange(() => SaveButtonEnabled);
                NotifyOfPropertyChange(() => PropManagementText);
            }
        }

        public bool SaveButtonEnabled
        {
            // Mirrors the branch in Save. A selection with ManagementId 0, with text "AB", leaves
            // the button disabled.
            get { return PropertyManagement?.ManagementId > 0 || PropManagementText?.Length > 2; }
        }

        public string SaveButtonText
        {
            get
            {
                if (PropertyManagement?.ManagementId > 0) return "Save";
                return "Add";
            }
        }

        #endregion Properties

        #region Methods

        public async Task CloseWindow()
        {
            await TryCloseAsync();
        }

        public async Task HandleAsync(AppEvent message, CancellationToken cancellationToken)
        {
            // Any Added property management event closes this dialog, whatever its Id, including
            // one raised while the detail dialog is open.
            if (message.Entity == Entity.PropertyManagement && message.Action == ActionType.Added) await TryCloseAsync();
        }

        /// <summary>
        /// Without this call the aggregator keeps delivering events to this instance after the
        /// window is gone.
        /// </summary>
        public void OnScreenClosing()
        {
            _eventAggregator.Unsubscribe(this);
        }

        public async Task Save()
        {
            // An existing selection takes precedence, so typed text is ignored whenever a company
            // with a positive id is selected.
            if (PropertyManagement?.ManagementId > 0)
                await SaveExistingMgmtCompany(PropertyManagement.ManagementId);
            else
            if (PropManagementText?.Length > 2) await CreateNewMgmtCompany(PropManagementText);
        }

        private async Task CreateNewMgmtCompany(string propManagementText)
        {
            // ShowDialogAsync yields a nullable bool. Only true closes this window; false or null
            // leaves it open for another choice.
            if (await _windowManager.ShowDialogAsync(new PropertyManagementDetailViewModel(propManagementText, _locationId, _windowManager,
                    _eventAggregator, _httpClientFactory), null, SetOwnerToThis()) == true) await TryCloseAsync();
        }

        private async Task SaveExistingMgmtCompany(int managementId)
        {
            try
            {
                // A false result shows a generic error, and an AppException shows its own message.
                // Any other exception type is not caught here and propagates to the caller of
                // Save.
                if (await _accountRepository.UpdatePropertyManagement(_accountId, managementId))
                {
                    await _eventAggregator.PublishOnBackgroundThreadAsync(new AppEvent
                    {
                        Action = ActionType.Updated,
                        Entity = Entity.PropertyManagement,
                        Id = managementId
                    });
                    await TryCloseAsync();
                }
                else
                    NotificationHandler.ShowNotification("Unable to Save Property Management", "See log for details.", NotificationType.Error, "ChangePropertyManagementNotificationArea");
            }
            catch (AppException e)
            {
                NotificationHandler.ShowNotification("Unable to Save Property Management", e.Message, NotificationType.Error, "ChangePropertyManagementNotificationArea");
            }
        }

        /// <summary>
        /// Builds the settings object that the window manager reads for the child dialog. If the
        /// view is not a Window, Owner is set to null, because the null-forgiving operator only
        /// silences the compiler warning.
        /// </summary>
        private dynamic SetOwnerToThis()
        {
            dynamic settings = new ExpandoObject();
            settings.Owner = (GetView() as Window)!;
            return settings;
        }

        #endregion Methods
    }
}
