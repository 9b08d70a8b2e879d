/*
 * Supplies payment method suggestions by passing the typed filter to the payment method
 * repository. The call blocks until the results arrive, and errors show a notification and return
 * null.
 */
using AutoCompleteTextBox.Editors;
using Caliburn.Micro;
using Dispatch.Services;
using System.Collections;

namespace Dispatch.Providers
{
	public class PaymentMethodProvider : ISuggestionProvider
	{
		private readonly PaymentMethodRepository _paymentMethodRepository;

		public PaymentMethodProvider()
		{
			var clientFactory = IoC.Get<IHttpClientFactory>();
			_paymentMethodRepository = new PaymentMethodRepository(clientFactory);
		}

		public IEnumerable GetSuggestions(string filter)
		{
			try
			{
				// Result blocks until the lookup finishes, giving the synchronous result the
				// interface needs.
				return Task.Run(async () => await _paymentMethodRepository.Get(filter)).Result;
			}
			catch (Exception ex)
			{
				Classes.NotificationHandler.ShowNotification("Payment Method Provider Exception", ex.Message, Notification.Wpf.NotificationType.Error);
				return null;
			}
		}
	}
}
