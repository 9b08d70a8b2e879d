/*
 * Supplies vehicle weight suggestions by passing the typed filter to the vehicle weight
 * repository. The call blocks until the results arrive, and failures show a notification and
 * return null.
 */
using AutoCompleteTextBox.Editors;
using Caliburn.Micro;
using Dispatch.Services;
using System.Collections;

namespace Dispatch.Providers
{
	public class VehicleWeightProvider : ISuggestionProvider
	{
		private readonly VehicleWeightRepository _vehicleWeightRepository;

		public VehicleWeightProvider()
		{
			var clientFactory = IoC.Get<IHttpClientFactory>();
			_vehicleWeightRepository = new VehicleWeightRepository(clientFactory);
		}

		public IEnumerable GetSuggestions(string filter)
		{
			try
			{
				// Result waits synchronously for the async lookup, as GetSuggestions must return
				// directly.
				return Task.Run(async () => await _vehicleWeightRepository.Get(filter)).Result;
			}
			catch (Exception ex)
			{
				Classes.NotificationHandler.ShowNotification("Vehicle Weight Provider Exception", ex.Message, Notification.Wpf.NotificationType.Error);
				return null;
			}
		}
	}
}
