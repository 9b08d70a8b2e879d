/*
 * Tests the vehicle processing queue and the junking screen with a fake API, a real event
 * aggregator whose events a Recorder collects, and a temporary folder whose PDFs are read back
 * after printing. The constructor sets user 12 at location 1 with locations 1 and 2 selected, and
 * Dispose removes the temporary folder. Junk builds the junk-vehicle reply with or without a
 * buyer, and Windows records the validation screen in place of showing it.
 */
using Caliburn.Micro;
using Common.Classes;
using Common.DTOs.User;
using Dispatch.Models;
using Dispatch.Static;
using Dispatch.ViewModels.Validation;
using Dispatch.ViewModels.VehicleProcessing;
using UglyToad.PdfPig;

namespace Dispatch.Tests.VehicleProcessing;

/// <summary>
/// Vehicle processing (MainViewModel.OpenVehicleProcessingScreen opens VehicleProcessingViewModel, the
/// tows in processing; each opens VehicleOwnerViewModel, whose "Print COP" opens JunkingViewModel). The owner
/// screen builds brushes when it is made, so it cannot be made on this machine (no WPF).
/// </summary>
public class VehicleProcessingTests : IDisposable
{
    private readonly FakeApi _api = new();
    private readonly EventAggregator _events = new();
    private readonly Recorder _published = new();
    /// <summary>
    /// The junking screen's PDFs are found here, and NewPdfs lists them; Dispose deletes the
    /// folder.
    /// </summary>
    private readonly OwnTempFolder _temp = new();

    public VehicleProcessingTests()
    {
        AppState.Token = new TokenResponse { User = new UserNameDto { UserId = 12, LocationId = 1 } };
        AppState.SelectedLocations = [1, 2];
        // Recorder is subscribed on the publishing thread, so it receives each event during the
        // publish call.
        _events.SubscribeOnPublishedThread(_published);
    }

    public void Dispose()
    {
        _temp.Dispose();
    }

    [Fact]
    public async Task Queue_ListsTheTowsInProcessing_AndReloadsWhenAnOwnerIsUpdated()
    {
        _api.On("GET", "/VehicleProcessing/InProcess", new[] { new { towId = 88, vin = "1FTFW1E50JFA12345", status = 2 } });

        var vm = new VehicleProcessingViewModel(new WindowManager(), _events, null, _api.Start());
        await FakeApi.Until(() => vm.Tows != null);

        Assert.Equal("?locations=1&locations=2", _api.Requests[0].Query);
        // Last6Vin is the last six characters of the VIN: 1FTFW1E50JFA12345 gives A12345.
        Assert.Equal(("A12345", 2), (vm.Tows[0].Last6Vin, vm.Tows[0].Status));

        // An Age DataModified event published on a background thread must make the queue load
        // again, which shows as a second request.
        await _events.PublishOnBackgroundThreadAsync(new AppEvent { Entity = Entity.Age, Action = ActionType.DataModified });
        await FakeApi.Until(() => _api.Requests.Count == 2);
    }

    [Fact]
    public async Task Junking_RecordsTheBuyer_AndPrintsTheCopAndTheNoticesSent()
    {
        // The PUT path carries tow 88, user 12 from the constructor and buyer 4 from the reply.
        _api.On("GET", "/VehicleProcessing/Junk/88", Junk(buyer: new { buyerId = 4, buyerName = "SCRAP CO" }))
            .On("PUT", "/VehicleProcessing/JunkVehicle/88/12/4", true);
        var vm = new JunkingViewModel(88, new WindowManager(), _events, _api.Start());
        await FakeApi.Until(() => vm.Vehicle != null);
        Assert.Equal(200, vm.Vehicle.ScrapValue);

        await vm.PrintCop();

        Assert.Equal("PUT /VehicleProcessing/JunkVehicle/88/12/4", $"{_api.Requests[^1].Method} {_api.Requests[^1].Path}");
        // Exactly these two events, in this order: the vehicle update, then a notification
        // creation.
        Assert.Equal(new[] { (Entity.Vehicle, ActionType.Update), (Entity.Notification, ActionType.Create) },
            _published.Events.Select(e => (e.Entity, e.Action)));
        // The COP, then the final notice (status 3) and the first notice (status 2) that were sent.
        var pdfs = NewPdfs();
        Assert.Equal(3, pdfs.Length);
        // Each PDF must contain the full VIN in its page text, read back with PdfPig.
        Assert.All(pdfs, pdf =>
        {
            using var document = PdfDocument.Open(pdf);
            Assert.Contains("1FTFW1E50JFA12345", string.Concat(document.GetPages().Select(p => p.Text)));
        });
    }

    [Fact]
    public async Task Junking_WithoutABuyer_ShowsWhatIsMissing_AndSendsNothing()
    {
        _api.On("GET", "/VehicleProcessing/Junk/88", Junk(buyer: null));
        var windows = new Windows();
        // Windows keeps what the screen would show, so the validation screen can be inspected.
        var vm = new JunkingViewModel(88, windows, _events, _api.Start());
        await FakeApi.Until(() => vm.Vehicle != null);

        await vm.PrintCop();

        var errors = Assert.IsType<ValidationErrorsViewModel>(Assert.Single(windows.Shown));
        Assert.Equal(new[] { "Buyer must be selected." }, errors.Errors);
        // Only the initial GET was made: validation stops PrintCop before the PUT and before any
        // PDF is written.
        Assert.Single(_api.Requests);
        Assert.Empty(NewPdfs());
    }

    /// <summary>
    /// Builds the reply to GET /VehicleProcessing/Junk/88; buyer may be null for the missing-buyer
    /// path, and the two processings with status 2 and 3 are the notices the COP test expects to be
    /// printed.
    /// </summary>
    private static object Junk(object buyer) => new
    {
        towId = 88,
        locationId = 1,
        vin = "1FTFW1E50JFA12345",
        vehicleMake = "FORD",
        vehicleModel = "F150",
        towedFrom = "12 ELM ST",
        towedDateTime = "2026-01-15T02:30:00",
        towFee = 150.0,
        truckPlate = "T123",
        buyer,
        vehicleProcessings = new[]
        {
            new { processingId = 1, status = 2, updateDateTime = "2026-02-01T09:00:00" },
            new { processingId = 2, status = 3, updateDateTime = "2026-02-20T09:00:00" }
        }
    };

    private string[] NewPdfs() => _temp.Pdfs();

    private class Recorder : IHandle<AppEvent>
    {
        public List<AppEvent> Events { get; } = new();

        public Task HandleAsync(AppEvent message, CancellationToken cancellationToken)
        {
            Events.Add(message);
            return Task.CompletedTask;
        }
    }

    /// <summary>
    /// Records every screen passed to it and displays nothing; dialogs return null, and popups go
    /// through ShowWindowAsync so they are recorded as well.
    /// </summary>
    private class Windows : IWindowManager
    {
        public List<object> Shown { get; } = new();

        public Task<bool?> ShowDialogAsync(object rootModel, object context = null, IDictionary<string, object> settings = null)
        {
            Shown.Add(rootModel);
            return Task.FromResult<bool?>(null);
        }

        public Task ShowWindowAsync(object rootModel, object context = null, IDictionary<string, object> settings = null)
        {
            Shown.Add(rootModel);
            return Task.CompletedTask;
        }

        public Task ShowPopupAsync(object rootModel, object context = null, IDictionary<string, object> settings = null) =>
            ShowWindowAsync(rootModel, context, settings);
    }
}
