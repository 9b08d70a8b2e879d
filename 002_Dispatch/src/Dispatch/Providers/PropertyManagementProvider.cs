/*
 * Supplies property management name suggestions within a set of location ids. The set comes from
 * the Locations property, falling back to the app's selected locations. The call blocks until the
 * results arrive, and failures show a notification and return null.
 */
using AutoCompleteTextBox.Editors;
using Caliburn.Micro;
using Dispatch.Services;
using Dispatch.Static;
using System.Collections;

namespace Dispatch.Providers
{
	public class PropertyManagementProvider : ISuggestionProvider
	{
		private readonly PropertyManagementRepository _propertyManagementRepository;

		public PropertyManagementProvider()
		{
			var clientFactory = IoC.Get<IHttpClientFactory>();
			_propertyManagementRepository = new PropertyManagementRepository(clientFactory);
		}

		/// <summary>
		/// When null, the first lookup fills this from AppState.SelectedLocations and keeps it
		/// afterwards, so set it before lookups to search other locations.
		/// </summary>
		public List<int> Locations { get; set; }

		public IEnumerable GetSuggestions(string filter)
		{
			if (Locations is null)
			{
				Locations = AppState.SelectedLocations;
			}

			try
			{
				return Task.Run(async () => await _propertyManagementRepository.SearchNames(Locations, filter, false)).Result;
			}
			catch (Exception ex)
			{
				Classes.NotificationHandler.ShowNotification("Prop Mgmt Provider Exception", ex.Message, Notification.Wpf.NotificationType.Error);
				return null;
			}
		}
	}
}
