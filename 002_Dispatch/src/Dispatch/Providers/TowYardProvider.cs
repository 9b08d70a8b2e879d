/*
 * Supplies tow yard suggestions for a single location by passing that location and the typed
 * filter to the repository. The call blocks until the results arrive, and errors show a
 * notification and return null.
 */
using AutoCompleteTextBox.Editors;
using Caliburn.Micro;
using Dispatch.Services;
using System.Collections;

namespace Dispatch.Providers
{
	public class TowYardProvider : ISuggestionProvider
	{
		private readonly TowYardRepository _towYardRepository;

		/// <summary>
		/// Defaults to location 1. It is sent to the repository as a one-element list.
		/// </summary>
		public int Location { get; set; } = 1;

		public TowYardProvider()
		{
			var clientFactory = IoC.Get<IHttpClientFactory>();
			_towYardRepository = new TowYardRepository(clientFactory);
		}

		public IEnumerable GetSuggestions(string filter)
		{
			try
			{
				return Task.Run(async () => await _towYardRepository.Get(new List<int> { Location }, filter)).Result;
			}
			catch (Exception ex)
			{
				Classes.NotificationHandler.ShowNotification("Tow Yard Provider Exception", ex.Message, Notification.Wpf.NotificationType.Error);
				return null;
			}
		}
	}
}
