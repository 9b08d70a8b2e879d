/*
 * Tests the document screens against a FakeApi that answers registered routes and records each
 * request. The first test loads a tow's documents, edits one description through its dialog, and
 * checks two things: an error answer keeps the dialog active, and a success closes it and reloads
 * the list. The second test deletes an account document log entry and checks that the log is
 * reloaded only after the API confirms the delete.
 */
using System.Net;
using AutoMapper;
using Caliburn.Micro;
using Common.DTOs.Document;
using Dispatch.Mapping;
using Dispatch.Models.Document;
using Dispatch.ViewModels.Document;

namespace Dispatch.Tests.Tows;

/// <summary>
/// The documents of a tow (or an account), their descriptions, and the account document log.
/// </summary>
public class DocumentScreensTests
{
    private readonly FakeApi _api = new();

    [Fact]
    public async Task TowDocuments_EditingADescriptionPutsItAndReloadsTheList()
    {
        // The list path is built from the table id and the primary key, 2 and 120045.
        _api.On("GET", "/Documents/2/120045", new[] { new DocumentModel { DocumentId = 8, TableId = 2, PrimaryKey = 120045, Description = "TITLE" } });
        _api.On("GET", "/Documents/8", new DocumentModel { DocumentId = 8, TableId = 2, PrimaryKey = 120045, Description = "TITLE" });
        var factory = _api.Start();
        var eventAggregator = new EventAggregator();
        var windowManager = new WindowManager();

        var list = new DocumentListViewModel(2, 120045, windowManager, eventAggregator, factory);
        await FakeApi.Until(() => list.Documents != null);
        Assert.Equal("TITLE", list.Documents.Single().Description);

        // What EditDocument opens for the chosen document.
        var description = new DocumentDescriptionViewModel(8, windowManager, factory, eventAggregator);
        // The dialog loads document 8 itself, so the test waits for its description before
        // editing.
        await FakeApi.Until(() => description.Description == "TITLE");
        // The dialog has to be active first, so IsActive can show whether Save closed it.
        await description.ActivateAsync();
        description.Description = "TITLE (SIGNED)";

        // A refused update keeps the dialog open; the next one closes it.
        _api.On("PUT", "/Documents", "\"Document is locked\"", HttpStatusCode.InternalServerError);
        await description.Save();
        Assert.True(description.IsActive);
        // Registering the PUT route again makes the next save get success instead of the error.
        _api.On("PUT", "/Documents", true);
        await description.Save();
        Assert.False(description.IsActive);

        Assert.Contains("TITLE (SIGNED)", _api.Requests.Last(r => r.Method == "PUT").Body);
        // A second request for the list path shows the list was reloaded after the successful
        // save.
        await FakeApi.Until(() => _api.Requests.Count(r => r.Path == "/Documents/2/120045") == 2);
    }

    [Fact]
    public async Task DocumentLog_DeleteReloadsTheLogOnlyWhenTheApiDeleted()
    {
        _api.On("GET", "/Documents/DocumentLog", new[] { new AccountDocumentLogDto { AccountDocumentLogId = 5, AccountName = "ELM COURT" } });
        // The view model gets a real mapper built from the Maps profile to turn the log DTOs into
        // its own items.
        var mapper = new MapperConfiguration(c => c.AddProfile<Maps>()).CreateMapper();
        var vm = new AccountDocumentLogViewModel(new WindowManager(), new EventAggregator(), _api.Start(), mapper);
        await FakeApi.Until(() => vm.AccountDocumentLogs != null);
        var entry = vm.AccountDocumentLogs.Single();

        // No DELETE route is registered yet, so the delete gets no success and the GET count stays
        // at 1.
        await vm.Delete(entry);
        Assert.Equal(1, _api.Requests.Count(r => r.Method == "GET"));

        _api.On("DELETE", "/Documents/DocumentLog", true);
        await vm.Delete(entry);

        var delete = _api.Requests.Last(r => r.Method == "DELETE");
        // The entry's id, 5, is sent in the query rather than in the path.
        Assert.Equal("?id=5", delete.Query);
        Assert.Equal(2, _api.Requests.Count(r => r.Method == "GET"));
    }
}
