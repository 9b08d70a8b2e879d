/*
 * Lets the user change which truck is assigned to one driver. The constructor starts GetDriver,
 * which loads the driver with the current truck and then loads the truck numbers available at that
 * driver's location. Save sends the driver's UserId with the TruckId of Driver.Truck. On success
 * it publishes a TowTruck/New AppEvent, which makes TruckAssignViewModel reload its list, and then
 * closes the dialog.
 */
using Caliburn.Micro;
using Common.DTOs.Tow_Truck;
using Common.DTOs.User;
using Dispatch.Models;
using Dispatch.Services;
using Notification.Wpf;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Dispatch.Classes;
using Dispatch.Exceptions;
using AutoMapper;
using Common.Classes;

namespace Dispatch.ViewModels.Truck
{
	public class TruckAssignDetailViewModel: Screen
	{
		#region Initialization

		private readonly IEventAggregator _eventAggregator;
		private readonly IHttpClientFactory _httpClientFactory;
		private readonly IMapper _mapper;
		private readonly TowTruckRepository _truckRepository;
		private readonly UserRepository _userRepository;
		private readonly IWindowManager _windowManager;

		public TruckAssignDetailViewModel(int driverId, IWindowManager windowManager, IEventAggregator eventAggregator, IMapper mapper, 
										  IHttpClientFactory httpClientFactory)
		{
			_windowManager = windowManager;
			_eventAggregator = eventAggregator;
			_mapper = mapper;
			_httpClientFactory = httpClientFactory;
			_userRepository = new UserRepository(httpClientFactory);
			_truckRepository = new TowTruckRepository(httpClientFactory);

			GetDriver(driverId);
		}
		#endregion

		private UserNameDto _driver;
		public UserNameDto Driver
		{
			get => _driver;
			set
			{
				if (Equals(_driver, value)) return;
				_driver = value;
				NotifyOfPropertyChange(() => Driver);
			}
		}

		private BindableCollection<TowTruckNumberDto> _trucks;
		public BindableCollection<TowTruckNumberDto> Trucks
		{
			get => _trucks;
			set
			{
				if (Equals(_trucks, value)) return;
				_trucks = value;
				NotifyOfPropertyChange(() => Trucks);
			}
		}

		#region Actions
		public async void CloseWindow()
		{
			await TryCloseAsync();
		}

		public async Task Save()
		{
			try
			{
				// Driver stays null until GetDriver completes, and it also stays null if loading
				// failed.
				if (Driver?.Truck == null)
				{
					NotificationHandler.ShowNotification("Unable to Save Truck Assignment", "Driver is not loaded.",
														 NotificationType.Error, "TruckAssignDetailNotificationArea");
					return;
				}
				if (await _userRepository.AssignTruck(Driver.UserId, Driver.Truck.TruckId))
				{
					// TruckAssignViewModel reloads its drivers on exactly this Entity and Action
					// pair, so changing either value stops that refresh.
					await _eventAggregator.PublishOnBackgroundThreadAsync(new AppEvent { Entity = Entity.TowTruck, Action = ActionType.New });

					await TryCloseAsync();
				}
				else
				{
					NotificationHandler.ShowNotification("Unable to Save Truck Assignment", "See log for details.", 
														 NotificationType.Error, "TruckAssignDetailNotificationArea");
				}
			}
			catch (AppException e)
			{
				NotificationHandler.ShowNotification("Unable to Save Truck Assignment", e.Message,
													 NotificationType.Error, "TruckAssignDetailNotificationArea");
			}
		}
		#endregion

		#region Helpers
		private async Task GetDriver(int id)
		{
			try
			{
				Driver = await _userRepository.GetDriverAndTruck(id);
				// A driver with no truck gets an empty TowTruckNumberDto, so Driver.Truck is
				// non-null after every successful load and the Save guard rejects only a driver
				// that has not loaded.
				if (Driver.Truck == null)
				{
					Driver.Truck = new TowTruckNumberDto();
				}
				// GetTrucks reads Driver.LocationId, so it must run after Driver has been
				// assigned.
				await GetTrucks();
			}
			catch (AppException e)
			{
				NotificationHandler.ShowNotification("Unable to Load Driver", e.Message, NotificationType.Error);
			}
		}

		private async Task GetTrucks()
		{
			try
			{
				// Requests truck numbers only for the driver's own location, passed as a
				// single-item list.
				var trucks = await _truckRepository.GetNumbers(new List<int> { Driver.LocationId }, false);

				Trucks = new BindableCollection<TowTruckNumberDto>(trucks);
			}
			catch(AppException e)
			{
				NotificationHandler.ShowNotification("Unable to Load Trucks", e.Message, NotificationType.Error);
			}
		}
		#endregion
	}
}
