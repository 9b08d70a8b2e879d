/*
 * Backs the dialog for adding one city. Save wraps the bound CityName in a CityModel and runs
 * CityValidator through ValidationHelper. Only after validation passes does it ask the repository
 * to create the city. On success it shows a notification and closes the dialog. A false result or
 * an AppException shows the error in the dialog's own notification area and leaves it open for
 * another try.
 */
using System;
using System.ComponentModel;
using System.Net.Http;
using System.Threading.Tasks;
using Caliburn.Micro;
using Dispatch.Classes;
using Dispatch.Exceptions;
using Dispatch.Models;
using Dispatch.Services;
using Dispatch.Validation;
using Notification.Wpf;

namespace Dispatch.ViewModels.Cities;

public class CityDetailViewModel : Screen
{
  #region Constructor

  public CityDetailViewModel(IWindowManager windowManager, IEventAggregator eventAggregator, IHttpClientFactory httpClientFactory)
  {
    _cityRepository = new CityRepository(httpClientFactory);
    _windowManager = windowManager;
    _eventAggregator = eventAggregator;
  }

  #endregion


  #region Properties

  public string? CityName
  {
    get => _cityName;
    set
    {
      // Ordinal comparison, so a case-only edit still raises the change.
      if (string.Equals(_cityName, value, StringComparison.Ordinal))
        return;
      _cityName = value;
      OnPropertyChanged(new PropertyChangedEventArgs(nameof(CityName)));
    }
  }

  #endregion


  #region Public Methods

  public async Task CloseWindow()
  {
    await TryCloseAsync();
  }

  public async Task Save()
  {
    var city = new CityModel { CityName = CityName };
    // If validation fails, Save returns here, before any repository call.
    var validationSuccessful = await ValidationHelper.Validate(_windowManager, new CityValidator(), city, false);
    if (!validationSuccessful)
      return;
    try
    {
      var result = await _cityRepository.Create(CityName);
      if (result)
      {
        // This notification is not sent to the dialog's area, since the dialog closes on the next
        // line.
        NotificationHandler.ShowNotification("Success", "City has been successfully added.", NotificationType.Success,
          null, 5000);
        await TryCloseAsync();
        return;
      }

      NotificationHandler.ShowNotification("Unable to Save City", "See log for details.",
        NotificationType.Error, "CityDetailNotificationArea");
    }
    catch (AppException ex)
    {
      NotificationHandler.ShowNotification("Unable to Save City", ex.Message,
        NotificationType.Error, "CityDetailNotificationArea");
    }
  }

  #endregion


  #region Fields

  private readonly CityRepository _cityRepository;
  private readonly IEventAggregator _eventAggregator;
  private readonly IWindowManager _windowManager;
  private string? _cityName;

  #endregion
}
