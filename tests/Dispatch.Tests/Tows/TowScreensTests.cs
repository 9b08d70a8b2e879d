/*
 * Exercises the tow screens and repositories against a fake API and a mapper built from the app's
 * Maps profile. Each test registers the replies it needs, builds a screen or repository on the
 * fake client factory, waits for any background load, then checks the recorded requests and the
 * screen's state. The constructor sets the static AppState user and selected locations, which the
 * plate search sends as query parameters. The image selector test points AppState.Paths at a
 * temporary folder and resets it in a finally block, and RecordingSubscriber collects the events
 * the note screen publishes.
 */
using System.Net;
using AutoMapper;
using Caliburn.Micro;
using Common.Classes;
using Common.DTOs.Account;
using Common.DTOs.DoNotTow;
using Common.DTOs.Tow;
using Common.DTOs.User;
using Dispatch.Mapping;
using Dispatch.Models;
using Dispatch.Models.TowNote;
using Dispatch.Services;
using Dispatch.Static;
using Dispatch.ViewModels.DoNotTow;
using Dispatch.ViewModels.ImageViewer;
using Dispatch.ViewModels.Tow;
using Dispatch.ViewModels.TowNote;

namespace Dispatch.Tests.Tows;

/// <summary>
/// A tow, its notes, the tows found by its plate, its do-not-tow check and the pictures sent with its
/// invoice. TowDetailViewModel itself cannot be made here (its fields hold WPF brushes, so its type needs
/// PresentationCore): its save is driven through the mapper and the repositories it calls.
/// </summary>
public class TowScreensTests
{
    private readonly FakeApi _api = new();
    private readonly IMapper _mapper = new MapperConfiguration(c => c.AddProfile<Maps>()).CreateMapper();

    public TowScreensTests()
    {
        // User 3 at location 1, with locations 1 and 2 selected; the plate search below must send
        // both locations.
        AppState.Token = new TokenResponse { User = new UserNameDto { UserId = 3, LocationId = 1 } };
        AppState.SelectedLocations = new List<int> { 1, 2 };
    }

    [Fact]
    public async Task TowList_ShowsTheTowsFoundByPlateInTheSelectedLocations()
    {
        _api.On("GET", "/Tows/SearchByPlate", new[] { new TowListDto { TowId = 120045, IccInvoiceNumber = "A1045", License = "ABC123" } });

        var vm = new TowListViewModel("ABC123", new WindowManager(), new EventAggregator(), _mapper, _api.Start());

        await FakeApi.Until(() => vm.Tows != null);
        var request = Assert.Single(_api.Requests);
        // Each selected location is repeated as its own locations= parameter, followed by the
        // search term.
        Assert.Equal("GET /Tows/SearchByPlate ?locations=1&locations=2&searchTerm=ABC123", $"{request.Method} {request.Path} {request.Query}");
        Assert.Equal(("A1045", "ABC123"), (vm.Tows.Single().IccInvoiceNumber, vm.Tows.Single().License));
    }

    [Fact]
    public async Task TowSave_SendsTheTowThenItsNewProcessingStep_AndNoStepWhenTheStatusStayed()
    {
        // What TryTowSaveAsync does for an edited tow: map, PUT the tow, then record the processing step.
        _api.On("PUT", "/Tows", true);
        var factory = _api.Start();
        var towRepository = new TowRepository(factory);
        var processingRepository = new VehicleProcessingRepository(factory);
        var tow = new TowDetailModel
        {
            TowId = 120045, LocationId = 2, Status = (int)TowStatus.InYard, IccInvoiceNumber = "A1045",
            Account = new AccountNameDto { AccountId = 7 }
        };
        // Mapping to the update model is what carries TowId and the nested account's id into the
        // PUT body checked below.
        var mapped = _mapper.Map<TowCreateUpdateModel>(tow);

        Assert.True(await towRepository.Update(mapped));
        // One of these two calls must send nothing, since the expected list holds a single POST;
        // its path segments 2 and 120045 are the tow's LocationId and TowId.
        await processingRepository.UpdateStatus(mapped, TowStatus.InYard);
        await processingRepository.UpdateStatus(mapped, TowStatus.Active);

        Assert.Equal(new[] { "PUT /Tows", "POST /VehicleProcessing/2/120045/Inventory" },
            _api.Requests.Select(r => $"{r.Method} {r.Path}"));
        // Compared ignoring case, so the check holds whatever property casing the serializer uses.
        Assert.Contains("\"towId\":120045", _api.Requests[0].Body, StringComparison.OrdinalIgnoreCase);
        Assert.Contains("\"accountId\":7", _api.Requests[0].Body, StringComparison.OrdinalIgnoreCase);
    }

    [Fact]
    public async Task TowNote_SaveTellsTheTowToReloadItsNotes_ButNotWhenTheApiRefuses()
    {
        _api.On("GET", "/TowNotes/31", new TowNoteModel { Id = 31, TowId = 120045, Note = "KEYS IN OFFICE" });
        var events = new RecordingSubscriber();
        var eventAggregator = new EventAggregator();
        eventAggregator.SubscribeOnPublishedThread(events);
        var vm = new TowNoteViewModel(31, new WindowManager(), eventAggregator, _api.Start());
        await FakeApi.Until(() => vm.TowNote != null);

        // A 400 reply whose body is a JSON string refuses the save; no refresh event may follow
        // it.
        _api.On("PUT", "/TowNotes", "\"Note is locked\"", HttpStatusCode.BadRequest);
        vm.TowNote.Note = "KEYS WITH DRIVER";
        await vm.Save();
        Assert.Empty(events.Received);

        _api.On("PUT", "/TowNotes", true);
        // The PUT reply is now true, and the same screen, still holding the edited note, saves
        // again.
        await vm.Save();

        // Requests[^1] is the latest request, the accepted PUT, which must carry the edited note.
        Assert.Contains("KEYS WITH DRIVER", _api.Requests[^1].Body);
        var refresh = Assert.Single(events.Received);
        Assert.Equal((Entity.TowNote, ActionType.Refresh), (refresh.Entity, refresh.Action));
    }

    [Fact]
    public async Task DoNotTowCheck_ShowsTheAccountsEntriesForThePlate()
    {
        // The path holds account 7, the plate, and 3, which matches the UserId set in the
        // constructor.
        _api.On("GET", "/DoNotTow/Search/7/ABC123/3", new[] { new DoNotTowModel { DntId = 4, License = "ABC123", UntilFurtherNotice = true } });

        var vm = new DoNotTowViewModel(new AccountNameDto { AccountId = 7, PropertyName = "ELM COURT" }, "ABC123",
            new WindowManager(), new EventAggregator(), _api.Start());

        await FakeApi.Until(() => vm.DoNotTows != null);
        Assert.Equal(4, vm.DoNotTows.Single().DntId);
        Assert.Equal("ABC123", vm.SearchTerm);
    }

    [Fact]
    public async Task ImageSelector_OffersOnlyThisTowsThumbnails_AndSaysWhetherToSendNoneOrCancel()
    {
        // Each run gets its own storage root; the thumbnails are created in the
        // Tows/Thumbnails/1200 subfolder, where the selector finds them for this tow.
        var storage = Directory.CreateTempSubdirectory().FullName;
        AppState.Paths = new PathModel { StoragePath = storage };
        var thumbnails = Directory.CreateDirectory(Path.Combine(storage, "Tows", "Thumbnails", "1200")).FullName;
        foreach (var name in new[] { "120045_1.jpg", "120045_2.jpg", "120046_1.jpg" })
        {
            // Empty files are enough because only names are compared; 120046_1.jpg belongs to
            // another tow and must be left out.
            File.WriteAllText(Path.Combine(thumbnails, name), "");
        }

        try
        {
            var noImages = new ImageSelectorViewModel(new TowDetailModel { TowId = 120045 }, new WindowManager());
            Assert.Equal(new[] { "120045_1.jpg", "120045_2.jpg" }, noImages.Images.Select(Path.GetFileName));
            await noImages.NoImages();
            // NoImages gives false: send the invoice without pictures.
            Assert.False(noImages.Result);

            var cancelled = new ImageSelectorViewModel(new TowDetailModel { TowId = 120045 }, new WindowManager());
            await cancelled.Cancel();
            // Cancel leaves Result null, which is told apart from false.
            Assert.Null(cancelled.Result);
        }
        finally
        {
            // Removing the folder and clearing AppState.Paths keeps this test's path out of later
            // tests.
            Directory.Delete(storage, true);
            AppState.Paths = null;
        }
    }

    /// <summary>
    /// Collects every AppEvent it is handed; it is subscribed on the publishing thread, so events
    /// arrive in publish order.
    /// </summary>
    private class RecordingSubscriber : IHandle<AppEvent>
    {
        public List<AppEvent> Received { get; } = new();

        public Task HandleAsync(AppEvent message, CancellationToken cancellationToken)
        {
            Received.Add(message);
            return Task.CompletedTask;
        }
    }
}
