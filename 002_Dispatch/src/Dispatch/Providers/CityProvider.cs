/*
 * Supplies city suggestions by passing the typed filter to the city repository and blocking until
 * the results arrive. On any failure it shows an error notification and returns null.
 */
using AutoCompleteTextBox.Editors;
using Caliburn.Micro;
using Dispatch.Services;
using System.Collections;

namespace Dispatch.Providers
{
	public class CityProvider : ISuggestionProvider
	{
		private readonly CityRepository _cityRepository;

		public CityProvider()
		{
			var clientFactory = IoC.Get<IHttpClientFactory>();
			_cityRepository = new CityRepository(clientFactory);
		}

		public IEnumerable GetSuggestions(string filter)
		{
			try
			{
				// Result blocks the caller until the async lookup completes, so the interface gets
				// a synchronous IEnumerable.
				return Task.Run(async () => await _cityRepository.Get(filter)).Result;
			}
			catch (Exception ex)
			{
				Classes.NotificationHandler.ShowNotification("City Provider Exception", ex.Message, Notification.Wpf.NotificationType.Error);
				return null;
			}
		}
	}
}
