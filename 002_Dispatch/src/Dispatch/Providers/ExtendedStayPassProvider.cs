/*
 * Supplies extended stay suggestions by searching pass values for one account with the typed
 * filter. Failures show an error notification and return null.
 */
using AutoCompleteTextBox.Editors;
using Caliburn.Micro;
using Dispatch.Services;
using System.Collections;

namespace Dispatch.Providers
{
	public class ExtendedStayPassProvider : ISuggestionProvider
	{
		private readonly ExtendedStayRepository _extendedStayRepository;

		public ExtendedStayPassProvider()
		{
			var clientFactory = IoC.Get<IHttpClientFactory>();
			_extendedStayRepository = new ExtendedStayRepository(clientFactory);
		}

		/// <summary>
		/// There is no zero check here, so the search runs with whatever value is set, including
		/// the default 0.
		/// </summary>
		public int AccountId { get; set; }

		public IEnumerable GetSuggestions(string filter)
		{
			try
			{
				return Task.Run(async () => await _extendedStayRepository.SearchByPass(AccountId, filter)).Result;
			}
			catch (Exception ex)
			{
				Classes.NotificationHandler.ShowNotification("Extended Stay Pass Provider Exception", ex.Message, Notification.Wpf.NotificationType.Error);
				return null;
			}
		}
	}
}
