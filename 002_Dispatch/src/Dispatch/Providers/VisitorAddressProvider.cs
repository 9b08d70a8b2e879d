/*
 * Supplies visitor address suggestions for one account, matched against the typed filter. Failures
 * show an error notification and return null.
 */
using AutoCompleteTextBox.Editors;
using Caliburn.Micro;
using Dispatch.Services;
using System.Collections;

namespace Dispatch.Providers
{
	public class VisitorAddressProvider : ISuggestionProvider
	{
		private readonly VisitorAddressRepository _visitorAddressRepository;

		public VisitorAddressProvider()
		{
			var clientFactory = IoC.Get<IHttpClientFactory>();
			_visitorAddressRepository = new VisitorAddressRepository(clientFactory);
		}

		/// <summary>
		/// Passed to SearchByAccount as is. The default 0 is not screened out.
		/// </summary>
		public int AccountId { get; set; }

		public IEnumerable GetSuggestions(string filter)
		{
			try
			{
				return Task.Run(async () => await _visitorAddressRepository.SearchByAccount(AccountId, filter)).Result;
			}
			catch (Exception ex)
			{
				Classes.NotificationHandler.ShowNotification("Visitor Address Provider Exception", ex.Message, Notification.Wpf.NotificationType.Error);
				return null;
			}
		}
	}
}
