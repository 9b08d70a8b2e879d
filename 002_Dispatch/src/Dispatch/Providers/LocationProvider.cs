/*
 * Supplies location name suggestions by passing the typed filter to the location repository. The
 * call blocks until the results arrive, and a failure shows a notification and returns null.
 */
using AutoCompleteTextBox.Editors;
using Caliburn.Micro;
using Dispatch.Services;
using System.Collections;

namespace Dispatch.Providers
{
	public class LocationProvider : ISuggestionProvider
	{
		private readonly LocationRepository _locationRepository;

		public LocationProvider()
		{
			var clientFactory = IoC.Get<IHttpClientFactory>();
			_locationRepository = new LocationRepository(clientFactory);
		}

		public IEnumerable GetSuggestions(string filter)
		{
			try
			{
				// Result waits synchronously for the async call, because GetSuggestions cannot be
				// async.
				return Task.Run(async () => await _locationRepository.GetNames(filter)).Result;
			}
			catch (Exception ex)
			{
				Classes.NotificationHandler.ShowNotification("Location Provider Exception", ex.Message, Notification.Wpf.NotificationType.Error);
				return null;
			}
		}
	}
}
