/*
 * Backs a dialog for creating or editing a vehicle buyer, and the constructor used sets the mode.
 * Save validates the bound model, then sends it to the repository as an update or a create. On
 * success it publishes an updated-buyer AppEvent so listening screens reload, then closes. A
 * failed validation or an unsuccessful call leaves the dialog open.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using Caliburn.Micro;
using Common.Classes;
using Dispatch.Classes;
using Dispatch.Models;
using Dispatch.Services;
using Dispatch.Validation;

namespace Dispatch.ViewModels.VehicleBuyer
{
	public class VehicleBuyerDetailViewModel : Screen
	{
		/// <summary>
		/// True only when built from the id constructor; Save uses it to choose Update over Create.
		/// </summary>
		private readonly bool _editing;
		private readonly IEventAggregator _eventAggregator;
		private readonly IWindowManager _windowManager;
		private readonly VehicleBuyerRepository _vehicleBuyerRepository;
		
		private string _screenTitle;
		private VehicleBuyerCreateUpdateModel _vehicleBuyer;
		
		/// <summary>
		/// This ctor is used for editing
		/// </summary>
		public VehicleBuyerDetailViewModel(int id, IWindowManager windowManager, IEventAggregator eventAggregator, IHttpClientFactory httpClientFactory)
		{
			_windowManager = windowManager;
			_eventAggregator = eventAggregator;
			_vehicleBuyerRepository = new VehicleBuyerRepository(httpClientFactory);

			// Not awaited, so the lines below run first and VehicleBuyer stays null until the
			// fetch completes.
			GetVehicleBuyer(id);

			_editing = true;
			ScreenTitle = $"Vehicle Buyer Detail ({id})";
		}

		/// <summary>
		/// This ctor is used for creating a new vehicle buyer
		/// </summary>
		public VehicleBuyerDetailViewModel(IWindowManager windowManager, IEventAggregator eventAggregator, IHttpClientFactory httpClientFactory)
		{
			_windowManager = windowManager;
			_eventAggregator = eventAggregator;
			_vehicleBuyerRepository = new VehicleBuyerRepository(httpClientFactory);

			ScreenTitle = "New Vehicle Buyer";

			// A fresh model gives the form something to bind to, because the create path never
			// loads from the repository.
			VehicleBuyer = new VehicleBuyerCreateUpdateModel();
		}

		public string ScreenTitle
		{
			get { return _screenTitle; }
			set
			{
				if (string.Equals(_screenTitle, value, StringComparison.Ordinal)) return;
				_screenTitle = value;
				NotifyOfPropertyChange();
			}
		}

		public VehicleBuyerCreateUpdateModel VehicleBuyer
		{
			get { return _vehicleBuyer; }
			set
			{
				if (Equals(_vehicleBuyer, value)) return;
				_vehicleBuyer = value;
				NotifyOfPropertyChange();
			}
		}

		public async Task CloseWindow()
		{
			await TryCloseAsync();
		}

		public async Task Save()
		{
			if (!await ValidationHelper.Validate(_windowManager, new VehicleBuyerValidator(), VehicleBuyer)) return;

			var success = false;
			if (_editing)
            {
                success = await _vehicleBuyerRepository.Update(VehicleBuyer);
			}
			else
			{
				var id = await _vehicleBuyerRepository.Create(VehicleBuyer);

				// Create returns the new id, and anything at or below -1 counts as failure: -1
				// keeps the dialog open, while 0 or 12 succeed.
				success = id > -1;
			}

			if (success)
			{
				// Published before closing so subscribers, such as the buyer list, can refresh.
				await _eventAggregator.PublishOnBackgroundThreadAsync(new AppEvent { Action = ActionType.Updated, Entity = Entity.VehicleBuyer });
				await TryCloseAsync();
			}
		}

		private async Task GetVehicleBuyer(int id)
		{
			VehicleBuyer = await _vehicleBuyerRepository.Get(id);
		}
	}
}
