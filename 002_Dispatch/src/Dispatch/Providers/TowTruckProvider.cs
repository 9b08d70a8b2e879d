/*
 * Supplies tow truck number suggestions for the app's currently selected locations. Errors show a
 * notification and return null.
 */
using AutoCompleteTextBox.Editors;
using Caliburn.Micro;
using Dispatch.Services;
using Dispatch.Static;
using System.Collections;

namespace Dispatch.Providers
{
	public class TowTruckProvider : ISuggestionProvider
	{
		private readonly TowTruckRepository _towTruckRepository;

		public TowTruckProvider()
		{
			var clientFactory = IoC.Get<IHttpClientFactory>();
			_towTruckRepository = new TowTruckRepository(clientFactory);
		}

		public IEnumerable GetSuggestions(string filter)
		{
			try
			{
				// The typed filter is not passed on, so every lookup returns the truck numbers for
				// AppState.SelectedLocations no matter what was typed.
				return Task.Run(async () => await _towTruckRepository.GetNumbers(AppState.SelectedLocations, false)).Result;
			}
			catch (Exception ex)
			{
				Classes.NotificationHandler.ShowNotification("Tow Truck Provider Exception", ex.Message, Notification.Wpf.NotificationType.Error);
				return null;
			}
		}
	}
}
