/*
 * Supplies police department name suggestions within a set of location ids. The set comes from the
 * Locations property or, when that is unset, from the app's selected locations. Errors show a
 * notification and return null.
 */
using AutoCompleteTextBox.Editors;
using Caliburn.Micro;
using Dispatch.Services;
using Dispatch.Static;
using System.Collections;

namespace Dispatch.Providers
{
	public class PoliceDeptProvider : ISuggestionProvider
	{
		private readonly PoliceDepartmentRepository _policeDepartmentRepository;

		public PoliceDeptProvider()
		{
			var clientFactory = IoC.Get<IHttpClientFactory>();
			_policeDepartmentRepository = new PoliceDepartmentRepository(clientFactory);
		}

		/// <summary>
		/// When null, the first lookup sets this from AppState.SelectedLocations and keeps that
		/// list for later lookups.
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
				return Task.Run(async () => await _policeDepartmentRepository.GetNames(Locations, filter)).Result;
			}
			catch (Exception ex)
			{
				Classes.NotificationHandler.ShowNotification("Police Dept Provider Exception", ex.Message, Notification.Wpf.NotificationType.Error);
				return null;
			}
		}
	}
}
