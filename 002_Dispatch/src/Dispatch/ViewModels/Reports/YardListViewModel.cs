/*
 * Builds and prints a yard list report for one location. Print fetches the active tows for the
 * chosen location through TowRepository, drops commercial ones, sorts the rest, renders them with
 * TowReport to a PDF in the temp folder, prints that file, and then closes the screen.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Caliburn.Micro;
using Common.DTOs.Tow;
using Dispatch.Extensions;
using Dispatch.Models;
using Dispatch.Reports.Tow;
using Dispatch.Services;
using Dispatch.Static;

namespace Dispatch.ViewModels.Reports;

public class YardListViewModel : Screen
{
    #region Fields

    private readonly TowRepository _towRepository;
    private BindableCollection<LocationModel> locations;
    private LocationModel selectedLocation;
    /// <summary>
    /// Replaced on every Print call, so it only holds the last location's result.
    /// </summary>
    private List<TowListDto> _tows = new(); // List of tows from database

    #endregion

    #region Constructor

    /// <summary>
    /// Constructor
    /// </summary>
    public YardListViewModel(IHttpClientFactory httpClientFactory)
    {
        _towRepository = new TowRepository(httpClientFactory);
        // The location list is copied once from AppState.Locations when the screen is built.
        Locations = new BindableCollection<LocationModel>(AppState.Locations);
    }

    #endregion

    #region Properties

    /// <summary>
    /// List of locations
    /// </summary>
    public BindableCollection<LocationModel> Locations
    {
        get => locations;
        set
        {
            if (Equals(locations, value))
            {
                return;
            }

            locations = value;
            NotifyOfPropertyChange(nameof(Locations));
        }
    }

    /// <summary>
    /// Selected location
    /// </summary>
    public LocationModel SelectedLocation
    {
        get => selectedLocation;
        set
        {
            if (Equals(selectedLocation, value))
            {
                return;
            }

            selectedLocation = value;
            NotifyOfPropertyChange(nameof(SelectedLocation));
        }
    }

    #endregion

    #region Method

    /// <summary>
    /// Close the window
    /// </summary>
    public async Task CloseWindow()
    {
        await TryCloseAsync();
    }

    /// <summary>
    /// Prints the yard list for the selected location
    /// </summary>
    public async Task Print()
    {
        // Get tows
        if (SelectedLocation == null || SelectedLocation.LocationId == 0)
        {
            // With no location, or one whose LocationId is 0, Print returns silently and the
            // screen stays open.
            return;
        }

        var locationIds = new List<int> { SelectedLocation.LocationId };
        var yardName = SelectedLocation.Name + " Yard List";

        // Pull tows
        _tows = await _towRepository.Get(locationIds, Common.Classes.TowStatus.Active);

        // Remove commercial tows
        _tows = _tows
            .Where(t => !t.IccInvoiceNumber.StartsWith("T")) // Commercial invoice numbers start with "T"
            .ToList();

        // Sort
        _tows = _tows
            .OrderByDescending(t => t.TowedDateTime.GetValueOrDefault().Date)
            .ThenBy(t => t.License)
            .ToList(); // Sort

        // Build
        var report = new TowReport(_tows, yardName);

        // Print
        var path = Path.Combine(Path.GetTempPath(), "Yardlist.pdf");

        // At this point the tows are sorted newest towed date first, by date only with the time of
        // day ignored. Tows with no date fall back to DateTime.MinValue and sort last, and ties on
        // the same day are ordered by license. Generate writes the PDF to a fixed temp file name,
        // overwriting any earlier one.
        var buildPdf = report.Generate(path);

        // If generation fails, nothing is printed or shown and the screen stays open.
        if (buildPdf.success)
        {
            // Print
            path.PrintXPSFile("Yard List");

            await TryCloseAsync();
        }
    }

    #endregion
}
