/*
 * Supplies suggestions for dispatcher users. Each lookup reads AppState.SelectedLocations fresh,
 * so the matches follow the current location selection. Errors are shown as a notification and
 * yield null.
 */
using AutoCompleteTextBox.Editors;
using Caliburn.Micro;
using Dispatch.Models;
using Dispatch.Services;
using System.Collections;

namespace Dispatch.Providers
{
	public class DispatcherProvider : ISuggestionProvider
	{
		private readonly UserRepository _userRepository;

		public DispatcherProvider()
		{
			var clientFactory = IoC.Get<IHttpClientFactory>();
			_userRepository = new UserRepository(clientFactory);
		}

		public IEnumerable GetSuggestions(string filter)
		{
			try
			{
				// The user type is fixed to Dispatcher. The locations are read at every call, not
				// cached.
				return Task.Run(async () => await _userRepository.Get(Static.AppState.SelectedLocations, filter, UserType.Dispatcher, false)).Result;
			}
			catch (Exception ex)
			{
				Classes.NotificationHandler.ShowNotification("Dispatch Provider Exception: ", ex.Message, Notification.Wpf.NotificationType.Error);
				return null;
			}
		}
	}
}
