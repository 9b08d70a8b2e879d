/*
 * Backs a dialog that creates or edits one tow truck. Without an id it starts from a blank, active
 * truck at the signed-in user's location. With an id it sets _editing and loads that truck from
 * TowTruckRepository. Both constructors copy AppState.Locations into Locations for selection. Save
 * validates TowTruck and then calls Update or Create depending on _editing. On success it
 * publishes an AppEvent marking tow trucks as updated, which TowTrucksViewModel uses to reload,
 * and then closes the dialog; on failure it shows an error notification and leaves the dialog
 * open.
 */
using System;
using System.ComponentModel;
using System.Net.Http;
using System.Threading.Tasks;
using Caliburn.Micro;
using Common.Classes;
using Dispatch.Classes;
using Dispatch.Exceptions;
using Dispatch.Models;
using Dispatch.Services;
using Dispatch.Static;
using Dispatch.Validation;
using Notification.Wpf;

namespace Dispatch.ViewModels.Truck;

public class TowTruckDetailViewModel : Screen
{
	private readonly IEventAggregator _eventAggregator;
	private readonly IHttpClientFactory _httpClientFactory;
	private readonly TowTruckRepository _towTruckRepository;
	private readonly IWindowManager _windowManager;
	/// <summary>
	/// True only when built with an id; it picks Update over Create in Save and the verb used in
	/// error messages.
	/// </summary>
	private          bool           _editing;

	public TowTruckDetailViewModel ( IWindowManager windowManager, IEventAggregator eventAggregator, IHttpClientFactory httpClientFactory )
	{
		_windowManager      = windowManager;
		_eventAggregator    = eventAggregator;
		_httpClientFactory  = httpClientFactory;
		_towTruckRepository = new TowTruckRepository( httpClientFactory );
		GetLocations();
		TowTruck = new TowTruckModel
		{
			Inactive   = false
		,	LocationId = AppState.Token.User.LocationId
		};
		ScreenTitle = " New Tow Truck";
	}

	public              TowTruckDetailViewModel ( int id, IWindowManager windowManager, IEventAggregator eventAggregator, IHttpClientFactory httpClientFactory )
	{
		_windowManager      = windowManager;
		_eventAggregator    = eventAggregator;
		_httpClientFactory  = httpClientFactory;
		_towTruckRepository = new TowTruckRepository( httpClientFactory );
		_editing            = true;
		GetLocations();
		// The load is started but not awaited, so TowTruck stays null until the repository call
		// returns, and stays null if it throws an AppException.
		GetTowTruck( id );
		ScreenTitle = $"Editing Tow Truck ({id})";
	}

	private BindableCollection<LocationModel> _locations;

	public BindableCollection<LocationModel> Locations
	{
		get => _locations;

		set
		{
			if ( Equals( _locations, value ) ) { return; }

			_locations = value;
			OnPropertyChanged( new PropertyChangedEventArgs( nameof( Locations ) ) );
		}
	}

	private string _screenTitle;

	public string ScreenTitle
	{
		get => _screenTitle;

		set
		{
			if ( string.Equals( _screenTitle, value, StringComparison.Ordinal ) ) return;

			_screenTitle = value;
			OnPropertyChanged( new PropertyChangedEventArgs( nameof( ScreenTitle ) ) );
		}
	}

	private TowTruckModel _towTruck;

	public TowTruckModel TowTruck
	{
		get => _towTruck;

		set
		{
			if ( Equals( _towTruck, value ) ) { return; }

			_towTruck = value;
			OnPropertyChanged( new PropertyChangedEventArgs( nameof( TowTruck ) ) );
		}
	}

	public async Task CloseWindow ()
	{
		await TryCloseAsync();
	}

	public async Task Save ()
	{
		// A false result returns early, so nothing is saved and the dialog stays open.
		var validated = await ValidationHelper.Validate( _windowManager, new TowTruckValidator(), TowTruck );

		if ( !validated ) { return; }

		try
		{
			bool result;

			// A Create result counts as success when it is non-negative: a return of 0 or 5 saves
			// and closes, while -1 falls through to the error notification.
			if ( _editing ) { result = await _towTruckRepository.Update( TowTruck ); }

			else { result = await _towTruckRepository.Create( TowTruck ) >= 0; }

			if ( result )
			{
				// Published before closing so subscribers reload with the saved data; the Updated
				// action and TowTruck entity are the pair TowTrucksViewModel filters on.
				await _eventAggregator.PublishOnBackgroundThreadAsync
					( new AppEvent { Action = ActionType.Updated, Entity = Entity.TowTruck } );

				await TryCloseAsync();
				return;
			}

			// Reached when the repository reports failure without throwing, so there is no
			// exception text and the message points to the log instead.
			NotificationHandler.ShowNotification( $"Unable to {( _editing ? "Update" : "Create" )} Tow Truck", "See log for details.", NotificationType.Error, "TruckNotificationArea", -1 );
		}
		catch ( AppException exception )
		{
			// Only AppException is caught here; its message is shown and the dialog remains open
			// for another attempt.
			NotificationHandler.ShowNotification( $"Unable to {( _editing ? "Update" : "Create" )} Tow Truck", exception.Message, NotificationType.Error );
		}
	}

	private void GetLocations ()
	{
		// A new collection is built from the cached locations, so this list is not
		// AppState.Locations itself.
		Locations = new BindableCollection<LocationModel>( AppState.Locations );
	}

	private async Task GetTowTruck ( int id )
	{
		try
		{
			TowTruck = await _towTruckRepository.Get( id );
		}
		catch ( AppException exception )
		{
			NotificationHandler.ShowNotification( "Unable to Retrieve Tow Truck", exception.Message, NotificationType.Error );
		}
	}
}
