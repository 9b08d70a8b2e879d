/*
 * Supplies vehicle buyer name suggestions by passing the typed filter to the vehicle buyer
 * repository. The call blocks until the results arrive, and errors show a notification and return
 * null.
 */
using AutoCompleteTextBox.Editors;
using Caliburn.Micro;
using Dispatch.Services;
using System.Collections;

namespace Dispatch.Providers
{
	public class VehicleBuyerProvider : ISuggestionProvider
	{
		private readonly VehicleBuyerRepository _vehicleBuyerRepository;

		public VehicleBuyerProvider()
		{
			var clientFactory = IoC.Get<IHttpClientFactory>();
			_vehicleBuyerRepository = new VehicleBuyerRepository(clientFactory);
		}

		public IEnumerable GetSuggestions(string filter)
		{
			try
			{
				// Result waits for the async lookup so the interface receives a synchronous
				// IEnumerable.
				return Task.Run(async () => await _vehicleBuyerRepository.GetNames(filter)).Result;
			}
			catch (Exception ex)
			{
				Classes.NotificationHandler.ShowNotification("Vehicle Buyer Provider Exception", ex.Message, Notification.Wpf.NotificationType.Error);
				return null;
			}
		}
	}
}
