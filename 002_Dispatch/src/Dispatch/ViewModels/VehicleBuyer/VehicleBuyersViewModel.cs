/*
 * Lists all vehicle buyers and opens detail dialogs for adding or editing one. On construction it
 * subscribes to the event aggregator. It reloads the whole list whenever an updated-buyer AppEvent
 * arrives, which is how changes saved in a detail dialog appear here. The same window manager,
 * aggregator and HTTP client factory are passed on to each dialog it creates.
 */
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Caliburn.Micro;
using Common.Classes;
using Dispatch.Classes;
using Dispatch.Exceptions;
using Dispatch.Models;
using Dispatch.Services;
using Notification.Wpf;

namespace Dispatch.ViewModels.VehicleBuyer
{
	public class VehicleBuyersViewModel : Screen, IHandle<AppEvent>
	{
		private readonly IEventAggregator _eventAggregator;
		private readonly IHttpClientFactory _httpClientFactory;
		private readonly VehicleBuyerRepository _vehicleBuyerRepository;
		private readonly IWindowManager _windowManager;

		private BindableCollection<VehicleBuyerModel> _buyers;
		
		public VehicleBuyersViewModel(IWindowManager windowManager, IEventAggregator eventAggregator, IHttpClientFactory httpClientFactory)
		{
			_windowManager = windowManager;
			
			_eventAggregator = eventAggregator;
			// Events are delivered on a background thread, and GetBuyers then replaces Buyers with
			// a new collection instead of editing it in place.
			_eventAggregator.SubscribeOnBackgroundThread(this);

			_httpClientFactory = httpClientFactory;

			_vehicleBuyerRepository = new VehicleBuyerRepository(httpClientFactory);

			GetBuyers();
		}

		public BindableCollection<VehicleBuyerModel> Buyers
		{
			get { return _buyers; }
			set
			{
				if (Equals(_buyers, value)) return;
				_buyers = value;
				NotifyOfPropertyChange();
			}
		}

		public async Task CloseWindow()
		{
			await TryCloseAsync();
		}

		public async Task HandleAsync(AppEvent message, CancellationToken cancellationToken)
		{
			// Events for other entities or other actions are ignored.
			if (message.Entity == Entity.VehicleBuyer && message.Action == ActionType.Updated)
			{
				await GetBuyers();
			}
		}

		public async Task NewBuyer()
		{
			await _windowManager.ShowDialogAsync(new VehicleBuyerDetailViewModel(_windowManager, _eventAggregator, _httpClientFactory), null, SetOwnerToThis());
		}

		/// <summary>
		/// Drops the subscription so the aggregator stops delivering AppEvents to this screen.
		/// </summary>
		public void OnScreenClosing()
		{
			_eventAggregator.Unsubscribe(this);
		}

		public async Task ShowBuyerDetail(VehicleBuyerModel vehicleBuyer)
		{
			// Null when nothing is selected, in which case no dialog opens.
			if (vehicleBuyer is null) return;

			await _windowManager.ShowDialogAsync(new VehicleBuyerDetailViewModel(vehicleBuyer.BuyerId, _windowManager, _eventAggregator, _httpClientFactory), null, SetOwnerToThis());
		}
		
		private async Task GetBuyers()
		{
			try
			{
				var buyers = await _vehicleBuyerRepository.GetAll();
				
				Buyers = new BindableCollection<VehicleBuyerModel>(buyers);
			}
			catch (AppException ex)
			{
				NotificationHandler.ShowNotification("Unable to Load Buyers", ex.Message, NotificationType.Error);
			}
		}

		/// <summary>
		/// Builds the settings object that ShowDialogAsync reads, with Owner set to this screen's
		/// window so the dialog belongs to it; if the view is not a Window, Owner is null.
		/// </summary>
		private dynamic SetOwnerToThis()
		{
			dynamic settings = new System.Dynamic.ExpandoObject();
			settings.Owner = GetView() as System.Windows.Window;

			return settings;
		}
	}
}
