/*
 * Tests the note screen of a tow request in its two forms. Built with a request id, it creates a
 * note: it posts the note and publishes a TowRequestNote event. Built with an existing note, it
 * can update the note, or delete it after a confirmation dialog.
 */
using System.Text.Json;
using Common.Classes;
using Dispatch.Models.Tow_Request;
using Dispatch.ViewModels;
using Dispatch.ViewModels.TowRequest;

namespace Dispatch.Tests.TowRequests;

/// <summary>
/// A tow request's notes (TowRequestDetailViewModel.AddNote and ShowNoteDetail open this screen).
/// </summary>
public class TowRequestNoteTests
{
    private static readonly JsonSerializerOptions Web = new(JsonSerializerDefaults.Web);

    private readonly TowRequestScreens _screens = new();

    [Fact]
    public async Task ANewNote_IsSentForItsRequest_AndAnnounced()
    {
        _screens.Api.On("POST", "/TowRequests/Notes", 9);
        var vm = new TowRequestNoteViewModel(5, _screens.Events, _screens.HttpClientFactory);
        await vm.ActivateAsync();

        // Saving an empty note sends no request.
        await vm.Save();
        Assert.Empty(_screens.Api.Requests);

        vm.Note.Note = "OWNER CALLED, WILL MOVE IT";
        await vm.Save();

        var note = JsonSerializer.Deserialize<TowRequestNoteModel>(Assert.Single(_screens.Sent("POST", "/TowRequests/Notes")).Body, Web);
        // The note is tied to request 5 and to dispatcher 3, the logged-in user.
        Assert.Equal((5, 3, "OWNER CALLED, WILL MOVE IT"), (note.TowRequestId, note.DispatcherId, note.Note));
        Assert.False(vm.CanDelete);
        Assert.Equal(Entity.TowRequestNote, Assert.Single(_screens.Published.AppEvents).Entity);
        Assert.False(vm.IsActive);
    }

    [Fact]
    public async Task AnEditedNote_IsUpdated_OrDeletedOnceConfirmed()
    {
        _screens.Api.On("PUT", "/TowRequests/Notes", true);
        _screens.Api.On("DELETE", "/TowRequests/Notes/9", true);
        var note = new TowRequestNoteModel { TowRequestNoteId = 9, TowRequestId = 5, Note = "GATE CODE 1234" };
        var vm = new TowRequestNoteViewModel(note, _screens.Windows, _screens.Events, _screens.HttpClientFactory);

        await vm.Save();
        _screens.Windows.Answer = _ => false;
        // Declining the confirmation sends no DELETE; only the second, confirmed Delete does.
        await vm.Delete();
        _screens.Windows.Answer = _ => true;
        await vm.Delete();

        Assert.True(vm.CanDelete);
        Assert.Equal("GATE CODE 1234", JsonSerializer.Deserialize<TowRequestNoteModel>(Assert.Single(_screens.Sent("PUT", "/TowRequests/Notes")).Body, Web).Note);
        Assert.Single(_screens.Sent("DELETE", "/TowRequests/Notes/9"));
        Assert.All(_screens.Windows.Shown, dialog => Assert.Equal("Delete this note?", ((ConfirmationDialogViewModel)dialog).ContentText));
        // Two events are published, one for the update and one for the delete; the declined delete
        // publishes none.
        Assert.Equal(2, _screens.Published.AppEvents.Count(e => e.Entity == Entity.TowRequestNote));
    }
}
