/*
 * Drives a city search screen. Each change to the search term either clears the list when the term
 * is empty, or asks the repository for matching cities and replaces the bound collection. Delete
 * removes a city through the repository and then reruns the current search. An AppException or a
 * false result from Delete is shown in the screen's notification area. NewCity opens the detail
 * dialog owned by this window. The constructor subscribes to the event aggregator and
 * OnScreenClosing unsubscribes, while HandleAsync does nothing with the events.
 */
using System;
using System.ComponentModel;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Caliburn.Micro;
using Dispatch.Classes;
using Dispatch.Exceptions;
using Dispatch.Models;
using Dispatch.Services;
using Notification.Wpf;

namespace Dispatch.ViewModels.Cities;

public class CitiesViewModel : Screen, IHandle<AppEvent>
{
  #region Constructor

  public CitiesViewModel(
    IWindowManager windowManager,
    IEventAggregator eventAggregator,
    IHttpClientFactory httpClientFactory)
  {
    _windowManager = windowManager;
    _eventAggregator = eventAggregator;
    // The subscription lasts until OnScreenClosing calls Unsubscribe.
    _eventAggregator.SubscribeOnBackgroundThread(this);
    _httpClientFactory = httpClientFactory;
    // Each view model builds its own repository from the shared factory.
    _cityRepository = new CityRepository(httpClientFactory);
  }

  #endregion


  #region Properties

  public BindableCollection<CityModel>? Cities
  {
    get => _cities;
    set
    {
      // For a collection this is reference equality, so assigning a new instance always raises the
      // change notification.
      if (Equals(_cities, value))
        return;
      _cities = value;
      OnPropertyChanged(new PropertyChangedEventArgs(nameof(Cities)));
    }
  }

  public string? SearchTerm
  {
    get => _searchTerm;
    set
    {
      // An ordinal comparison means a case-only edit, such as "paris" to "Paris", still counts as
      // a change.
      if (string.Equals(_searchTerm, value, StringComparison.Ordinal))
        return;
      _searchTerm = value;
      OnPropertyChanged(new PropertyChangedEventArgs(nameof(SearchTerm)));
    }
  }

  #endregion


  #region Public Methods

  public async Task CloseWindow()
  {
    await TryCloseAsync();
  }

  public async Task Delete(CityModel city)
  {
    try
    {
      // True means the city was removed, so the list is reloaded with the current term. False
      // falls through to a generic error notification.
      var result = await _cityRepository.Delete(city.CityId);
      if (result)
      {
        await GetCities();
        return;
      }

      NotificationHandler.ShowNotification("Unable to Delete City", "See log for details.",
        NotificationType.Error, "CitiesNotificationArea");
    }
    catch (AppException ex)
    {
      NotificationHandler.ShowNotification("Unable to Delete City", ex.Message,
        NotificationType.Error, "CitiesNotificationArea");
    }
  }

  public async Task GetCities()
  {
    // A null or empty term returns without touching Cities, so any earlier list stays.
    // SearchTextChanged is what clears it.
    if (string.IsNullOrEmpty(SearchTerm))
      return;
    var result = await _cityRepository.Get(SearchTerm);
    // The whole collection is replaced rather than edited in place, so the Cities setter raises
    // the change for the view.
    Cities = new BindableCollection<CityModel>(result);
  }

  public Task HandleAsync(AppEvent message, CancellationToken cancellationToken)
  {
    return Task.CompletedTask;
  }

  public async Task NewCity()
  {
    // The list is not reloaded after this dialog closes.
    await _windowManager.ShowDialogAsync(
      new CityDetailViewModel(_windowManager, _eventAggregator, _httpClientFactory), null, SetOwnerToThis());
  }

  public void OnScreenClosing()
  {
    _eventAggregator.Unsubscribe(this);
  }

  public async Task SearchTextChanged()
  {
    if (string.IsNullOrEmpty(SearchTerm))
      Cities = null;
    else
      await GetCities();
  }

  #endregion


  #region Private Members

  /// <summary>
  /// The window manager reads Owner from these settings. The cast yields null when the view is not
  /// a Window.
  /// </summary>
  private dynamic SetOwnerToThis()
  {
    dynamic settings = new System.Dynamic.ExpandoObject();
    settings.Owner = GetView() as System.Windows.Window;
    return settings;
  }

  #endregion


  #region Fields

  private readonly CityRepository _cityRepository;
  private readonly IEventAggregator _eventAggregator;
  private readonly IHttpClientFactory _httpClientFactory;
  private readonly IWindowManager _windowManager;
  private BindableCollection<CityModel>? _cities;
  private string? _searchTerm;

  #endregion
}
