/*
 * Supplies suggestions for driver users. It searches the given location ids, falling back to the
 * app's selected locations, and blocks until the results arrive. Errors show a notification and
 * return null.
 */
using AutoCompleteTextBox.Editors;
using Caliburn.Micro;
using Dispatch.Models;
using Dispatch.Services;
using Dispatch.Static;
using System.Collections;

namespace Dispatch.Providers
{
	public class DriverProvider : ISuggestionProvider
	{
		private readonly UserRepository _userRepository;

		public DriverProvider()
		{
			var clientFactory = IoC.Get<IHttpClientFactory>();
			_userRepository = new UserRepository(clientFactory);
		}

		/// <summary>
		/// Assign this to search other locations. If it is null, the first lookup sets it from
		/// AppState.SelectedLocations and keeps that list afterwards.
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
				// The user type is fixed to Driver.
				return Task.Run(async () => await _userRepository.Get(Locations, filter, UserType.Driver, false)).Result;
			}
			catch (Exception ex)
			{
				Classes.NotificationHandler.ShowNotification("Driver Provider Exception", ex.Message, Notification.Wpf.NotificationType.Error);
				return null;
			}
		}
	}
}
