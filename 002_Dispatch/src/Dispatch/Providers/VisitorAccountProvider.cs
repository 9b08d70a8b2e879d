/*
 * Supplies suggestions for accounts that allow visitors, within one location. If no location is
 * set, it uses the logged-in user's location. Failures show an error notification and return null.
 */
using AutoCompleteTextBox.Editors;
using AutoMapper;
using Caliburn.Micro;
using Dispatch.Services;
using Dispatch.Static;
using System.Collections;

namespace Dispatch.Providers
{
	public class VisitorAccountProvider : ISuggestionProvider
	{
		private AccountRepository _accountRepository;

		public VisitorAccountProvider()
		{
			var clientFactory = IoC.Get<IHttpClientFactory>();
			var mapper = IoC.Get<IMapper>();
			_accountRepository = new AccountRepository(mapper, clientFactory);
		}

		/// <summary>
		/// Zero means unset. The first lookup then replaces it with AppState.Token.User.LocationId
		/// and keeps that value for later calls.
		/// </summary>
		public int Location { get; set; }

		public IEnumerable GetSuggestions(string filter)
		{
			if (Location == 0)
			{
				Location = AppState.Token.User.LocationId;
			}

			try
			{
				// Only accounts returned by GetAccountsWithAllowedVisitors for this location and
				// filter are suggested.
				return Task.Run(async () => await _accountRepository.GetAccountsWithAllowedVisitors(Location, filter)).Result;
			}
			catch (Exception ex)
			{
				Classes.NotificationHandler.ShowNotification("Visitor Account Provider Exception", ex.Message, Notification.Wpf.NotificationType.Error);
				return null;
			}
		}
	}
}
