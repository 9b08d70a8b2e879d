/*
 * Shows the vehicle-processing entries recorded for one tow. The constructor starts loading them
 * by tow id without awaiting, so ProcessingEntries stays null until the request finishes. It is
 * then replaced with a new collection, and the change notification updates the bound view.
 */
using Caliburn.Micro;
using Dispatch.Models;
using Dispatch.Services;
using Notification.Wpf;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Dispatch.Classes;

namespace Dispatch.ViewModels.Tow
{
	public class ProcessingHistoryViewModel: Screen
	{
		#region Constructor

		private readonly VehicleProcessingRepository _vehicleProcessingRepository;

		public ProcessingHistoryViewModel(int towId, IHttpClientFactory httpClientFactory)
		{
			_vehicleProcessingRepository = new VehicleProcessingRepository(httpClientFactory);

			GetProcessingEntries(towId);
		}
		#endregion

		private BindableCollection<VehicleProcessingModel> _processingEntries;
		public BindableCollection<VehicleProcessingModel> ProcessingEntries
		{
			get => _processingEntries;
			set
			{
				if (Equals(_processingEntries, value)) return;
				_processingEntries = value;
				NotifyOfPropertyChange(() => ProcessingEntries);
			}
		}

		#region Actions
		public async Task CloseWindow()
		{
			await TryCloseAsync();
		}
		#endregion

		#region Helpers
		private async Task GetProcessingEntries(int towId)
		{
			// No try/catch here, so a failing request does not show a notification and
			// ProcessingEntries simply stays null.
			List<VehicleProcessingModel> entries = await _vehicleProcessingRepository.GetByTow(towId);

			ProcessingEntries = new BindableCollection<VehicleProcessingModel>(entries);
		}
		#endregion
	}
}
