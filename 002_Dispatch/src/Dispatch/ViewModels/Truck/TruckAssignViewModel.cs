/*
 * Lists drivers and their trucks for the locations selected in AppState and opens an assignment
 * dialog for a chosen driver. The constructor subscribes to the event aggregator and fills Drivers
 * before it returns. HandleAsync reloads the list when a TowTruck/New event arrives;
 * TruckAssignDetailViewModel publishes that event after a successful save. OnScreenClosing
 * unsubscribes from the aggregator.
 */
using Caliburn.Micro;
using Common.DTOs.User;
using Dispatch.Classes;
using Dispatch.Exceptions;
using Dispatch.Models;
using Dispatch.Services;
using Notification.Wpf;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using AutoMapper;
using Common.Classes;
using Dispatch.Static;

namespace Dispatch.ViewModels.Truck
{
	public class TruckAssignViewModel: Screen, IHandle<AppEvent>
	{
		#region Constructor

		private readonly IEventAggregator _eventAggregator;
		private readonly IHttpClientFactory _httpClientFactory;
		private readonly IMapper _mapper;
		private readonly UserRepository _userRepository;
		private readonly IWindowManager _windowManager;

		public TruckAssignViewModel(IWindowManager windowManager, IEventAggregator eventAggregator, IMapper mapper, 
									IHttpClientFactory httpClientFactory)
		{
			_windowManager = windowManager;
			_eventAggregator = eventAggregator;
			_eventAggregator.SubscribeOnBackgroundThread(this);
			_mapper = mapper;
			_httpClientFactory = httpClientFactory;
			_userRepository = new UserRepository(_httpClientFactory);

			// Task.Run runs the load on a pool thread and .Result waits for it, so Drivers is
			// already filled when the constructor returns.
			Drivers = new BindableCollection<UserNameDto>(Task.Run(async () => await GetDrivers()).Result);
		}
		#endregion

		private BindableCollection<UserNameDto> _drivers;
		public BindableCollection<UserNameDto> Drivers
		{
			get => _drivers;
			set
			{
				if (Equals(_drivers, value)) return;
				_drivers = value;
				NotifyOfPropertyChange(() => Drivers);
			}
		}

		#region Actions
		public async Task CloseWindow()
		{
			await TryCloseAsync();
		}
		#endregion

		#region Event Handler
		public async Task HandleAsync(AppEvent message, CancellationToken cancellationToken)
		{
			// Any other entity or action is ignored.
			if (message.Entity == Entity.TowTruck && message.Action == ActionType.New)
			{
				var newUsers = await GetDrivers();
				Drivers = new BindableCollection<UserNameDto>(newUsers);
			}
		}
		#endregion

		#region Events
		public void OnScreenClosing()
		{
			_eventAggregator.Unsubscribe(this);
		}
		#endregion

		#region Actions
		public async Task ShowDriverDetail(UserNameDto driver)
		{
			if (driver is not null)
			{
				// The dialog gets this screen's aggregator, so the event it publishes after saving
				// reaches HandleAsync here.
				var assign = new TruckAssignDetailViewModel(driver.UserId, _windowManager, _eventAggregator, _mapper, _httpClientFactory);

				dynamic settings = SetOwnerToThis();

				await _windowManager.ShowDialogAsync(assign, null, settings);
			}
		}
		#endregion

		#region Helpers
		/// <summary>
		/// An AppException is turned into a notification and an empty list, so callers always get a
		/// non-null list to wrap.
		/// </summary>
		private async Task<List<UserNameDto>> GetDrivers()
		{
			try
			{
				var users = await _userRepository.GetTrucks(AppState.SelectedLocations);

				return users;
			}
			catch (AppException e)
			{
				NotificationHandler.ShowNotification("Unable to Load Drivers/Trucks", e.Message, NotificationType.Error);
				return new List<UserNameDto>();
			}
		}

		private dynamic SetOwnerToThis()
		{
			dynamic settings = new System.Dynamic.ExpandoObject();
			// ShowDialogAsync applies each property of this settings object to the created window,
			// so setting Owner makes the dialog owned by this screen's window.
			settings.Owner = GetView() as System.Windows.Window;

			return settings;
		}
		#endregion
	}
}
