/*
 * Backs a Caliburn.Micro screen that loads, creates or edits one property management record. The
 * constructor used picks the mode: the id constructor sets _editing and loads the record in the
 * background, and the others build a new active model for a location, two of them also setting
 * _newFromAccount. Every constructor copies the shared location list from AppState. Save
 * validates, calls Update or Create on the repository, publishes AppEvent messages so other
 * screens can react, and closes the screen only on success. Failures appear as notifications, and
 * the screen can also open an authorized-caller dialog or push one email address to all accounts
 * under the management id.
 */
using System;
using System.ComponentModel;
using System.Dynamic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows;
using Caliburn.Micro;
using Common.Classes;
using Dispatch.Classes;
using Dispatch.Exceptions;
using Dispatch.Models;
using Dispatch.Providers;
using Dispatch.Services;
using Dispatch.Static;
using Dispatch.ViewModels.Account;
using Notification.Wpf;
using Common;
using Dispatch.Validation;

namespace Dispatch.ViewModels.PropertyManagement
{
	public class PropertyManagementDetailViewModel : Screen
	{
		private readonly IEventAggregator _eventAggregator;
		private readonly IHttpClientFactory _httpClientFactory;
		private readonly PropertyManagementRepository _propertyManagementRepository;
		private readonly IWindowManager _windowManager;
		/// <summary>
		/// Set only by the id constructor; Save reads it to choose Update or Create and to word its
		/// error title.
		/// </summary>
		private bool _editing;
		/// <summary>
		/// Set by the two account constructors; after a successful Create it switches which events
		/// Save publishes.
		/// </summary>
		private bool _newFromAccount;
		private string _newEmailAddress;
		private PropertyManagementModel _propertyManagement;
		private PropertyManagementProvider _propertyMgmtProvider = new PropertyManagementProvider();
		private BindableCollection<LocationModel> _locations = new BindableCollection<LocationModel>();
		private string _screenTitle;

		//EDIT Constructor
		public PropertyManagementDetailViewModel(int id, IWindowManager windowManager, IEventAggregator eventAggregator, IHttpClientFactory httpClientFactory)
		{
			_windowManager = windowManager;
			_eventAggregator = eventAggregator;
			_httpClientFactory = httpClientFactory;
			_propertyManagementRepository = new PropertyManagementRepository(httpClientFactory);
			ScreenTitle = $"Property Management Detail ({id})";
			_editing = true;
			GetLocations();
			// The load runs without being awaited, so the constructor returns while
			// PropertyManagement is still null and bindings fill in once Get completes.
			_ = GetPropertyManagement(id);
		}
		//NEW Constructor
		public PropertyManagementDetailViewModel(IWindowManager windowManager, IEventAggregator eventAggregator, IHttpClientFactory httpClientFactory)
		{
			_windowManager = windowManager;
			_eventAggregator = eventAggregator;
			_httpClientFactory = httpClientFactory;
			_propertyManagementRepository = new PropertyManagementRepository(httpClientFactory);
			ScreenTitle = "New Property Management";
			GetLocations();
			// A plain new record defaults to the signed-in user's location and starts active.
			PropertyManagement = new PropertyManagementModel()
			{
				LocationId = AppState.CurrentUser.LocationId,
				Active = true
			};
		}
		//NEW Constructor From Account
		public PropertyManagementDetailViewModel(string newManagementCompanyName, int locationId, IWindowManager windowManager, IEventAggregator eventAggregator, IHttpClientFactory httpClientFactory)
		{
			_windowManager = windowManager;
			_eventAggregator = eventAggregator;
			_httpClientFactory = httpClientFactory;
			_propertyManagementRepository = new PropertyManagementRepository(httpClientFactory);
			ScreenTitle = " New Property Management";
			_newFromAccount = true;
			GetLocations();
			// The company name typed on the account screen is carried over so the user does not
			// retype it.
			PropertyManagement = new PropertyManagementModel()
			{
				PropertyCompany = newManagementCompanyName,
				LocationId = locationId,
				Active = true
			};
		}

		//NEW Constructor From Account
		public PropertyManagementDetailViewModel(IWindowManager windowManager, IEventAggregator eventAggregator, IHttpClientFactory httpClientFactory, int locationId)
		{
			_windowManager = windowManager;
			_eventAggregator = eventAggregator;
			_httpClientFactory = httpClientFactory;
			_propertyManagementRepository = new PropertyManagementRepository(httpClientFactory);
			ScreenTitle = " New Property Management";
			_newFromAccount = true;
			GetLocations();
			PropertyManagement = new PropertyManagementModel()
			{
				LocationId = locationId,
				Active = true
			};
		}

		#region Properties

		public BindableCollection<LocationModel> Locations
		{
			get => _locations;
			set
			{
				// Assigning the same collection again raises no change notification.
				if (Equals(_locations, value)) { return; }
				_locations = value;
				OnPropertyChanged(new PropertyChangedEventArgs(nameof(Locations)));
			}
		}

		public string NewEmailAddress
		{
			get => _newEmailAddress;
			set
			{
				// The comparison is ordinal, so a change in letter case alone still counts as a
				// change and notifies.
				if (string.Equals(_newEmailAddress, value, StringComparison.Ordinal)) { return; }
				_newEmailAddress = value;
				OnPropertyChanged(new PropertyChangedEventArgs(nameof(NewEmailAddress)));
			}
		}
		public PropertyManagementModel PropertyManagement
		{
			get => _propertyManagement;
			set
			{
				if (Equals(_propertyManagement, value)) { return; }
				_propertyManagement = value;
				OnPropertyChanged(new PropertyChangedEventArgs(nameof(PropertyManagement)));
			}
		}

		public PropertyManagementProvider PropertyMgmtProvider
		{
			get => _propertyMgmtProvider;
			set
			{
				if (Equals(_propertyMgmtProvider, value)) { return; }
				_propertyMgmtProvider = value;
				OnPropertyChanged(new PropertyChangedEventArgs(nameof(PropertyMgmtProvider)));
			}
		}

		public string ScreenTitle
		{
			get => _screenTitle;
			set
			{
				if (string.Equals(_screenTitle, value, StringComparison.Ordinal)) { return; }
				_screenTitle = value;
				OnPropertyChanged(new PropertyChangedEventArgs(nameof(ScreenTitle)));
			}
		}
		#endregion

		public async Task AddAuthorizedCaller()
		{
			// The dialog receives the current PropertyManagement, and SetOwnerToThis makes this
			// screen's window its owner.
			await _windowManager.ShowDialogAsync(new AuthorizedCallerDetailViewModel(PropertyManagement, _windowManager, _eventAggregator, _httpClientFactory), null, SetOwnerToThis());
		}

		public async Task AddEmailAddressToAllAccounts()
		{
			try
			{
				// The repository returns how many accounts it updated. For example, 3 shows "3
				// accounts have been updated.", and 0 shows a warning instead of success.
				int updatedCount = await _propertyManagementRepository.AddEmailAddressToAllAccounts(PropertyManagement.ManagementId, NewEmailAddress);
				if (updatedCount > 0)
					NotificationHandler.ShowNotification(
						"Email Address Added to All Accounts",
						$"{updatedCount} accounts have been updated.",
						NotificationType.Success);
				else
					NotificationHandler.ShowNotification(
					"Email Address Not Added",
						$"No accounts were updated.",
						NotificationType.Warning);
			}
			catch (AppException e)
			{
				// Only AppException is caught here, and its message is shown to the user.
				NotificationHandler.ShowNotification(
					"Unable to Add Email Address to All Accounts",
					e.Message,
					NotificationType.Error);
			}
		}

		public void ClearManagement()
		{
			// Blanks only the company name and leaves every other field of the model as it is.
			PropertyManagement.PropertyCompany = string.Empty;
		}

		public async Task CloseWindow()
		{
			await TryCloseAsync();
		}

		public void OnScreenClosing()
		{
			// Removes this screen from the aggregator's subscribers so events no longer reach it.
			_eventAggregator.Unsubscribe(this);
		}
		public async Task Save()
		{
			// If validation fails, Save returns before any repository call, and the window stays
			// open.
			if (!await ValidationHelper.Validate(_windowManager, new PropertyManagementValidator(), PropertyManagement)) { return; }
			bool success = false;
			try
			{
				if (_editing)
				{
					// A false result leaves success false, which leads to the "See log for
					// details." notification below.
					if (await _propertyManagementRepository.Update(PropertyManagement))
					{
						await _eventAggregator.PublishOnBackgroundThreadAsync(new AppEvent()
						{
							Action = ActionType.Change,
							Entity = Entity.PropertyManagement,
							Id = PropertyManagement.ManagementId
						});
						success = true;
					}
				}
				else
				{
					int newId = await _propertyManagementRepository.Create(PropertyManagement);
					// Create returns the new id, and any value of zero or below counts as a failed
					// create.
					if (newId > 0)
					{
						if (_newFromAccount)
						{
							// Added carries the new id and is published before FromProperty, which
							// carries no id.
							await _eventAggregator.PublishOnBackgroundThreadAsync(new AppEvent()
							{
								Action = ActionType.Added,
								Entity = Entity.PropertyManagement,
								Id = newId
							});
							await _eventAggregator.PublishOnBackgroundThreadAsync(new AppEvent()
							{
								Action = ActionType.FromProperty,
								Entity = Entity.PropertyManagement
							});
						}
						else
						{
							// A standalone create instead asks listeners to load the new record,
							// filtering on its company name.
							await _eventAggregator.PublishOnBackgroundThreadAsync(new AppEvent()
							{
								Action = ActionType.LoadNew,
								Entity = Entity.PropertyManagement,
								Filter = PropertyManagement.PropertyCompany
							});
						}
						
						success = true;
					}
				}
				// The window closes only after a successful save; otherwise the error appears in
				// this screen's own notification area.
				if (success) { await TryCloseAsync(); }
				else
				{
					NotificationHandler.ShowNotification(
						$"Unable to {(_editing ? "Update" : "Create")} Property Management",
						"See log for details.",
						NotificationType.Error,
						areaName: "PropertyManagementDetailNotificationArea");
				}
			}

			catch (AppException e)
			{
				NotificationHandler.ShowNotification(
					$"Unable to {(_editing ? "Update" : "Create")} Property Management",
					e.Message,
					NotificationType.Error,
					areaName: "PropertyManagementDetailNotificationArea");
			}
		}

		/// <summary>
		/// Get Locations from AppState
		/// </summary>
		private void GetLocations()
		{
			// The copy is a new collection, so adding to or removing from Locations does not
			// change AppState's list, though the items themselves are shared.
			Locations = new BindableCollection<LocationModel>(AppState.Locations);
		}
		private async Task GetPropertyManagement(int id)
		{
			try
			{
				// On an AppException PropertyManagement keeps its previous value, which is null
				// for a record opened by id.
				PropertyManagement = await _propertyManagementRepository.Get(id);
			}
			catch (AppException e)
			{
				NotificationHandler.ShowNotification(
					"Unable to Load Property Management.",
					e.Message,
					NotificationType.Error);
			}
		}

		private dynamic SetOwnerToThis()
		{
			dynamic settings = new ExpandoObject();
			// If the view is not a Window, Owner is set to null.
			settings.Owner = GetView() as Window;
			return settings;
		}
	}
}
