/*
 * Backs the tow truck list screen. It loads trucks for AppState.SelectedLocations into TowTrucks,
 * including inactive ones only when asked. It reloads whenever an AppEvent reports tow trucks
 * updated, as the detail dialog publishes after a save. NewTruck and ShowTruckDetail open
 * TowTruckDetailViewModel as a modal dialog owned by this screen's window and pass along the same
 * window manager, event aggregator and HTTP factory. The subscription taken in the constructor is
 * released in OnScreenClosing.
 */
using System;
using System.ComponentModel;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Caliburn.Micro;
using Common.Classes;
using Dispatch.Classes;
using Dispatch.Exceptions;
using Dispatch.Models;
using Dispatch.Services;
using Dispatch.Static;
using Notification.Wpf;

namespace Dispatch.ViewModels.Truck;

public class TowTrucksViewModel : Screen, IHandle<AppEvent>
{
	private readonly IEventAggregator  _eventAggregator;
	private readonly IHttpClientFactory _httpClientFactory;
	private readonly TowTruckRepository _towTruckRepository;
	private readonly IWindowManager    _windowManager;
	/// <summary>
	/// Passed to the repository on every load; it changes only through SetShowInactive, which
	/// reloads at once.
	/// </summary>
	private          bool              _showInactive;

	public TowTrucksViewModel ( IWindowManager windowManager, IEventAggregator eventAggregator, IHttpClientFactory httpClientFactory )
	{
		_windowManager      = windowManager;
		_eventAggregator    = eventAggregator;

		// HandleAsync is invoked on a background thread rather than the UI thread.
		_eventAggregator.SubscribeOnBackgroundThread( this );

		_httpClientFactory  = httpClientFactory;
		_towTruckRepository = new TowTruckRepository( httpClientFactory );
		// Not awaited; TowTrucks stays null until the first load completes.
		GetTowTrucks();
	}

	private BindableCollection<TowTruckModel> _towTrucks;

	public BindableCollection<TowTruckModel> TowTrucks
	{
		get => _towTrucks;

		set
		{
			if ( Equals( _towTrucks, value ) ) { return; }

			_towTrucks = value;
			OnPropertyChanged( new PropertyChangedEventArgs( nameof( TowTrucks ) ) );
		}
	}

	public async Task CloseWindow ()
	{
		await TryCloseAsync();
	}

	public async Task HandleAsync ( AppEvent message, CancellationToken cancellationToken )
	{
		// Events for any other entity or action are ignored.
		if ( message.Entity == Entity.TowTruck && message.Action == ActionType.Updated )
		{
			await GetTowTrucks();
		}
	}

	public async Task NewTruck ()
	{
		await _windowManager.ShowDialogAsync( new TowTruckDetailViewModel( _windowManager, _eventAggregator, _httpClientFactory ),
											  null, SetOwnerToThis() );
	}

	public void OnScreenClosing ()
	{
		// Undoes the constructor's subscription so this screen stops receiving events.
		_eventAggregator.Unsubscribe( this );
	}

	public async Task SetShowInactive ( bool showInactive )
	{
		_showInactive = showInactive;
		await GetTowTrucks();
	}

	public async Task ShowTruckDetail ( TowTruckModel towTruck )
	{
		// A null truck opens nothing.
		if ( towTruck == null ) { return; }

		await _windowManager.ShowDialogAsync( new TowTruckDetailViewModel( towTruck.TruckId, _windowManager, _eventAggregator, _httpClientFactory ),
											  null, SetOwnerToThis() );
	}

	private async Task GetTowTrucks ()
	{
		try
		{
			// On an AppException the previous TowTrucks list is kept and a notification is shown
			// instead.
			var towTrucks = await _towTruckRepository.Get( AppState.SelectedLocations, _showInactive );
			TowTrucks = new BindableCollection<TowTruckModel>( towTrucks );
		}
		catch ( AppException exception )
		{
			NotificationHandler.ShowNotification( "Unable to Load Trucks", exception.Message, NotificationType.Error );
		}
	}

	private dynamic SetOwnerToThis ()
	{
		dynamic settings = new System.Dynamic.ExpandoObject();

		// If the view is not a Window, Owner is set to null.
		settings.Owner = GetView() as System.Windows.Window;

		return settings;
	}
}
