/*
 * Supplies vehicle make suggestions from the vehicle type repository, matched against the typed
 * filter. Failures show an error notification and return null.
 */
using AutoCompleteTextBox.Editors;
using Caliburn.Micro;
using Dispatch.Services;
using System.Collections;

namespace Dispatch.Providers
{
	public class VehicleMakeProvider : ISuggestionProvider
	{
		private readonly VehicleTypeRepository _vehicleTypeRepository;

		public VehicleMakeProvider()
		{
			var clientFactory = IoC.Get<IHttpClientFactory>();
			_vehicleTypeRepository = new VehicleTypeRepository(clientFactory);
		}

		public IEnumerable GetSuggestions(string filter)
		{
			try
			{
				// Result blocks the caller until the async makes lookup finishes.
				return Task.Run(async () => await _vehicleTypeRepository.GetMakes(filter)).Result;
			}
			catch (Exception ex)
			{
				Classes.NotificationHandler.ShowNotification("Vehicle Make Provider Exception", ex.Message, Notification.Wpf.NotificationType.Error);
				return null;
			}
		}
	}
}
