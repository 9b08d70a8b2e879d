/*
 * Supplies account suggestions for an autocomplete box. It queries the account repository with the
 * typed filter and a list of location ids, and blocks until the results arrive. On any failure it
 * shows an error notification and returns null.
 */
using AutoCompleteTextBox.Editors;
using AutoMapper;
using Caliburn.Micro;
using Dispatch.Services;
using Dispatch.Static;
using System.Collections;

namespace Dispatch.Providers
{
	public class AccountProvider : ISuggestionProvider
	{
		private readonly AccountRepository _accountRepository;

		public AccountProvider()
		{
			var clientFactory = IoC.Get<IHttpClientFactory>();
			var mapper = IoC.Get<IMapper>();
			_accountRepository = new AccountRepository(mapper, clientFactory);
		}

		/// <summary>
		/// When left null, this list is filled from AppState.SelectedLocations on the first lookup
		/// and then kept. A later reassignment of AppState.SelectedLocations is not seen.
		/// </summary>
		public List<int> Locations { get; set; }

		public IEnumerable GetSuggestions(string filter)
		{
			if (Locations == null)
			{
				Locations = AppState.SelectedLocations;
			}

			try
			{
				// Task.Run plus Result turns the async repository call into the synchronous
				// IEnumerable that GetSuggestions must return, blocking the caller until it
				// finishes.
				return Task.Run(async () => await _accountRepository.Get(Locations, filter, false)).Result;
			}
			catch (Exception ex)
			{
				Classes.NotificationHandler.ShowNotification("Account Provider Exception", ex.Message, Notification.Wpf.NotificationType.Error);
				return null;
			}
		}
	}
}
