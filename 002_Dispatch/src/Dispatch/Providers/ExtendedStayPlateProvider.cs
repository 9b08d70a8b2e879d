/*
 * Supplies extended stay suggestions by searching plate values for one account with the typed
 * filter. Failures show an error notification and return null.
 */
using AutoCompleteTextBox.Editors;
using Caliburn.Micro;
using Dispatch.Services;
using System.Collections;

namespace Dispatch.Providers
{
	public class ExtendedStayPlateProvider : ISuggestionProvider
	{
		private readonly ExtendedStayRepository _extendedStayRepository;

		public ExtendedStayPlateProvider()
		{
			var clientFactory = IoC.Get<IHttpClientFactory>();
			_extendedStayRepository = new ExtendedStayRepository(clientFactory);
		}

		/// <summary>
		/// Unlike AddressProvider, a value of 0 is not guarded here and is passed straight to the
		/// search.
		/// </summary>
		public int AccountId { get; set; }

		public IEnumerable GetSuggestions(string filter)
		{
			try
			{
				return Task.Run(async () => await _extendedStayRepository.SearchByPlate(AccountId, filter)).Result;
			}
			catch (Exception ex)
			{
				Classes.NotificationHandler.ShowNotification("Extended Stay Plate Provider Exception", ex.Message, Notification.Wpf.NotificationType.Error);
				return null;
			}
		}
	}
}
