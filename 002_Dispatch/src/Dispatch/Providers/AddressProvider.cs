/*
 * Supplies address suggestions for the chosen account by querying the ELocate repository with the
 * typed filter. It returns null when no account is set or when the lookup fails, and a failure
 * also shows an error notification.
 */
using AutoCompleteTextBox.Editors;
using Caliburn.Micro;
using Dispatch.Services;
using System.Collections;

namespace Dispatch.Providers
{
	public class AddressProvider : ISuggestionProvider
	{
		private readonly ELocateRepository _eLocateRepository;

		public AddressProvider()
		{
			var clientFactory = IoC.Get<IHttpClientFactory>();
			_eLocateRepository = new ELocateRepository(clientFactory);
		}

		/// <summary>
		/// Zero means no account is chosen. In that case GetSuggestions returns null without
		/// calling the repository.
		/// </summary>
		public int AccountId { get; set; } = 0;

		public IEnumerable GetSuggestions(string filter)
		{
			if (AccountId == 0)
			{
				return null;
			}

			try
			{
				return Task.Run(async () => await _eLocateRepository.Get(AccountId, filter)).Result;
			}
			catch (Exception ex)
			{
				Classes.NotificationHandler.ShowNotification("Address Provider Exception", ex.Message, Notification.Wpf.NotificationType.Error);
				return null;
			}
		}
	}
}
