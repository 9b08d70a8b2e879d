/*
 * Supplies vehicle model suggestions for one vehicle make. No lookup happens until a make is set.
 * Errors show a notification and return null.
 */
using AutoCompleteTextBox.Editors;
using Caliburn.Micro;
using Dispatch.Services;
using System.Collections;

namespace Dispatch.Providers
{
	public class VehicleModelProvider : ISuggestionProvider
	{
		private readonly VehicleTypeRepository _vehicleTypeRepository;

		public VehicleModelProvider()
		{
			var clientFactory = IoC.Get<IHttpClientFactory>();
			_vehicleTypeRepository = new VehicleTypeRepository(clientFactory);
		}

		/// <summary>
		/// Must hold a make before suggestions appear. A null, empty or whitespace-only value makes
		/// GetSuggestions return null.
		/// </summary>
		public string VehicleMake { get; set; }


		public IEnumerable GetSuggestions(string filter)
		{
			if (string.IsNullOrWhiteSpace(VehicleMake))
			{
				return null;
			}

			try
			{
				// The make and the typed filter are both passed, so models are narrowed to the
				// chosen make.
				return Task.Run(async () => await _vehicleTypeRepository.GetModels(VehicleMake , filter)).Result;
			}
			catch (Exception ex)
			{
				Classes.NotificationHandler.ShowNotification("vehicle Model Provider Exception", ex.Message, Notification.Wpf.NotificationType.Error);
				return null;
			}
		}
	}
}
