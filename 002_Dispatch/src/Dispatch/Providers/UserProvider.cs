/*
 * Supplies user suggestions for one location id by passing it and the typed filter to the user
 * repository. Failures show an error notification and return null.
 */
using AutoCompleteTextBox.Editors;
using Caliburn.Micro;
using Dispatch.Services;
using System.Collections;

namespace Dispatch.Providers
{
	public class UserProvider : ISuggestionProvider
	{
		private readonly UserRepository _userRepository;

		public UserProvider()
		{
			var clientFactory = IoC.Get<IHttpClientFactory>();
			_userRepository = new UserRepository(clientFactory);
		}

		/// <summary>
		/// Defaults to 0. No zero check is made, so 0 is sent to SearchUsers as it is.
		/// </summary>
		public int LocationId { get; set; } = 0;

		public IEnumerable GetSuggestions(string filter)
		{
			try
			{
				return Task.Run(async () => await _userRepository.SearchUsers(LocationId, filter)).Result;
			}
			catch (Exception ex)
			{
				Classes.NotificationHandler.ShowNotification("User Provider Exception: ", ex.Message, Notification.Wpf.NotificationType.Error);
				return null;
			}
		}
	}
}
