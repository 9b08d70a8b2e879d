/*
 * Prints a dispatch log PDF for one day and location. The view edits the query object directly,
 * and SetLocation copies the chosen location's id into it and derives the Commercial flag. Print
 * fetches the day's tows through TowRepository, renders them with DispatchLogReport into a temp
 * file and opens the file on success. Empty or failed fetches end the print silently.
 */
using Caliburn.Micro;

using Common.DTOs.Tow;

using Dispatch.Exceptions;
using Dispatch.Extensions;
using Dispatch.Models;
using Dispatch.Reports.Tow;
using Dispatch.Services;
using Dispatch.Static;

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace Dispatch.ViewModels.Reports;

public class DispatchLogViewModel : Screen
{
    #region Fields

    private readonly TowRepository _towRepository;

    private List<DispatchLogDto> _tows;

    private DispatchLogQueryDto _dispatchLogQuery = new();
    private BindableCollection<LocationModel> _locations;

    private LocationModel _selectedLocation;

    #endregion Fields

    #region Constructors

    public DispatchLogViewModel(IHttpClientFactory httpClientFactory)
    {
        _towRepository = new TowRepository(httpClientFactory);
        DispatchLogQuery.Date = DateTime.Today;

        Locations = new BindableCollection<LocationModel>(AppState.Locations);
        // SelectedLocation is null when the current user's location is not in AppState.Locations;
        // Print then sends the query with its location unchanged.
        SelectedLocation = Locations.FirstOrDefault(l => l.LocationId == AppState.CurrentUser.LocationId);
    }

    #endregion Constructors

    #region Properties

    public DispatchLogQueryDto DispatchLogQuery
    {
        get => _dispatchLogQuery;
        set
        {
            if (Equals(_dispatchLogQuery, value))
            {
                return;
            }

            _dispatchLogQuery = value;
            NotifyOfPropertyChange(() => DispatchLogQuery);
        }
    }

    public BindableCollection<LocationModel> Locations
    {
        get => _locations;
        set
        {
            if (Equals(_locations, value))
            {
                return;
            }

            _locations = value;
            NotifyOfPropertyChange(() => Locations);
        }
    }

    public LocationModel SelectedLocation
    {
        get => _selectedLocation;
        set
        {
            if (Equals(_selectedLocation, value))
            {
                return;
            }

            _selectedLocation = value;
            NotifyOfPropertyChange(() => SelectedLocation);
        }
    }

    #endregion Properties

    #region Methods

    public async Task CloseWindow()
    {
        await TryCloseAsync();
    }

    public async void Print()
    {
        if (SelectedLocation != null) SetLocation();

        _tows = await GetTows(DispatchLogQuery);
        if (_tows == null || _tows.Count == 0)
        {
            return;
        }

        DispatchLogReport dispatchLog =
              new(_tows, DateOnly.FromDateTime(DispatchLogQuery.Date), DispatchLogQuery.Commercial);
        // The output always goes to the same file name in the temp folder, and the PDF is opened
        // only when Generate reports success.
        string filePath = Path.Combine(Path.GetTempPath(), "DispatchLog.pdf");
        if (dispatchLog.Generate(filePath).success)
        {
            filePath.OpenPdf();
        }
    }

    public void SetLocation()
    {
        DispatchLogQuery.Location = SelectedLocation.LocationId;
        // Location 3 sets Commercial to true, while location 2 and every other id set it to false.
        DispatchLogQuery.Commercial = DispatchLogQuery.Location switch
        {
            2 => false,
            3 => true,
            _ => false
        };
        // The query is changed in place, so its setter's equality check would suppress any
        // notification; raising it here refreshes bindings on the query.
        NotifyOfPropertyChange(() => DispatchLogQuery);
    }

    private async Task<List<DispatchLogDto>> GetTows(DispatchLogQueryDto dispatchLogQuery)
    {
        try
        {
            return await _towRepository.GetByDate(dispatchLogQuery);
        }
        catch (AppException)
        {
            // An AppException becomes null, which Print treats the same as an empty result.
            return null;
        }
    }

    #endregion Methods
}
