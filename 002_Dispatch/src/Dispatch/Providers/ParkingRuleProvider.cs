/*
 * Supplies parking rule suggestions for one account, matched against the typed filter. Repository
 * failures show an error notification and return null.
 */
using AutoCompleteTextBox.Editors;
using Caliburn.Micro;
using Dispatch.Services;
using System.Collections;

namespace Dispatch.Providers
{
	public class ParkingRuleProvider : ISuggestionProvider
	{
		private readonly ParkingRuleRepository _parkingRuleRepository;

		public ParkingRuleProvider()
		{
			var clientFactory = IoC.Get<IHttpClientFactory>();
			_parkingRuleRepository = new ParkingRuleRepository(clientFactory);
		}

		/// <summary>
		/// Defaults to 0. No zero check is made, so an unset account id is still sent to
		/// GetByAccount.
		/// </summary>
		public int AccountId { get; set; } = 0;

		public IEnumerable GetSuggestions(string filter)
		{
			try
			{
				return Task.Run(async () => await _parkingRuleRepository.GetByAccount(AccountId, filter, false)).Result;
			}
			catch (Exception ex)
			{
				Classes.NotificationHandler.ShowNotification("Parking Rule Provider Exception", ex.Message, Notification.Wpf.NotificationType.Error);
				return null;
			}
		}
	}
}
