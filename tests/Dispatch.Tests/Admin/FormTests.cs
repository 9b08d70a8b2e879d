/*
 * Drives the form screens against a FakeApi: listing and editing templates with their attachments,
 * sending a form by email, and listing and deleting sent forms. Each test builds its own FakeApi,
 * starts it and passes the factory to view models that begin loading when constructed, then checks
 * the query strings and JSON bodies of the requests. Sending is checked two ways: through the
 * AppEvent the screen publishes, which MailRecorder catches, and through the POST that records the
 * sent form.
 */
using System.Text.Json;
using Caliburn.Micro;
using Common.Classes;
using Common.DTOs;
using Common.DTOs.Form;
using Common.DTOs.User;
using Dispatch.Models;
using Dispatch.Static;
using Dispatch.ViewModels.Form;

namespace Dispatch.Tests.Admin;

/// <summary>
/// Form templates with attachments, sending a form, and the sent forms.
/// </summary>
public class FormTests
{
    /// <summary>
    /// Resets the static AppState for each test. User 8 at location 2 is what SendForm copies into
    /// sentBy and locationId, and selecting only location 2 becomes the sent-forms query.
    /// </summary>
    public FormTests()
    {
        AppState.Token = new TokenResponse { User = new UserNameDto { UserId = 8, LocationId = 2 } };
        AppState.Locations = new List<LocationModel>();
        AppState.SelectedLocations = new List<int> { 2 };
    }

    [Fact]
    public async Task Forms_AreListed_AndAnEditedFormIsSavedAndTheListReloaded()
    {
        var api = new FakeApi();
        api.On("GET", "/Forms", new[] { new FormDescriptionDto { FormId = 5, Description = "Visitor rules", LocationId = 2 } });
        api.On("GET", "/Forms/5", new FormDto { FormId = 5, Description = "Visitor rules", Subject = "Rules", LocationId = 2 });
        api.On("GET", "/Attachments/Form/5", new[] { new AttachmentDto { AttachmentId = 1, FormId = 5, Path = @"\\server\rules.pdf" } });
        api.On("PUT", "/Forms", true);
        var events = new EventAggregator();
        var factory = api.Start();

        var forms = new FormsViewModel(new WindowManager(), events, factory);
        await FakeApi.Until(() => forms.Forms != null);
        Assert.Equal("Visitor rules", Assert.Single(forms.Forms).Description);

        var detail = new FormDetailViewModel(5, new WindowManager(), events, factory);
        // Waits on Attachments, loaded from /Attachments/Form/5; the test then reads Form too and
        // expects it to be fetched by that point.
        await FakeApi.Until(() => detail.Attachments != null);
        Assert.Equal("Rules", detail.Form.Subject);
        Assert.Equal(@"\\server\rules.pdf", Assert.Single(detail.Attachments).Path);

        detail.Form.Subject = "Parking rules";
        await detail.Save();

        // The edit goes out as the single PUT, whose body uses camelCase names, hence subject.
        var put = Assert.Single(api.Requests, r => r.Method == "PUT");
        Assert.Equal("Parking rules", JsonDocument.Parse(put.Body).RootElement.GetProperty("subject").GetString());
        // A second GET of /Forms is the list loading again after the save.
        await FakeApi.Until(() => api.Requests.Count(r => r.Method == "GET" && r.Path == "/Forms") == 2);
    }

    [Fact]
    public async Task SendForm_HandsTheEmailOnAndRecordsTheSentForm()
    {
        var api = new FakeApi();
        api.On("GET", "/Forms", new[] { new FormDescriptionDto { FormId = 5, Description = "Visitor rules", LocationId = 2 } });
        api.On("GET", "/Forms/5", new FormDto { FormId = 5, Subject = "Rules", Body = "Please read.", LocationId = 2 });
        api.On("GET", "/Attachments/Form/5", new[] { new AttachmentDto { AttachmentId = 1, FormId = 5, Path = @"\\server\rules.pdf" } });
        api.On("POST", "/SentForms", 31);
        var events = new EventAggregator();
        var mail = new MailRecorder();
        // MailRecorder hears AppEvents on the same aggregator that the send screen publishes to.
        events.SubscribeOnPublishedThread(mail);

        var send = new SendFormViewModel(events, api.Start());
        await FakeApi.Until(() => send.Forms != null);
        send.SelectedForm = send.Forms[0];
        send.EmailAddress = "manager@example.com";
        await send.Send();

        // Exactly one event is heard: a new SentForm whose email takes subject and body from form
        // 5 and the attachment paths from its attachment list.
        var sent = Assert.Single(mail.Events);
        Assert.Equal((Entity.SentForm, ActionType.NewItem), (sent.Entity, sent.Action));
        Assert.Equal(new[] { "manager@example.com" }, sent.EmailMessage.ToAddresses);
        Assert.Equal(("Rules", "Please read."), (sent.EmailMessage.Subject, sent.EmailMessage.Body));
        Assert.Equal(new[] { @"\\server\rules.pdf" }, sent.EmailMessage.Attachments);

        var post = JsonDocument.Parse(Assert.Single(api.Requests, r => r.Method == "POST").Body).RootElement;
        // The recorded description comes from the listed form, since the FormDto returned for id 5
        // has none.
        Assert.Equal("Visitor rules", post.GetProperty("description").GetString());
        Assert.Equal("manager@example.com", post.GetProperty("emailAddress").GetString());
        // sentBy and locationId come from AppState's user 8 at location 2.
        Assert.Equal(8, post.GetProperty("sentBy").GetInt32());
        Assert.Equal(2, post.GetProperty("locationId").GetInt32());
    }

    [Fact]
    public async Task SendForm_WithoutAnAddress_SendsNothing()
    {
        var api = new FakeApi();
        api.On("GET", "/Forms", new[] { new FormDescriptionDto { FormId = 5, Description = "Visitor rules" } });
        var send = new SendFormViewModel(new EventAggregator(), api.Start());
        await FakeApi.Until(() => send.Forms != null);
        send.SelectedForm = send.Forms[0];
        // An address made only of spaces counts as none.
        send.EmailAddress = "  ";

        await send.Send();

        // The one request is the initial GET of /Forms, so Send posted nothing.
        Assert.Single(api.Requests);
    }

    [Fact]
    public async Task SentForms_AreListedForTheSelectedLocations_AndOnlyTheTickedAreDeleted()
    {
        var api = new FakeApi();
        api.On("GET", "/SentForms/Locations", new[]
        {
            new SentFormDto { Id = 40, Description = "Visitor rules", EmailAddress = "a@example.com" },
            new SentFormDto { Id = 41, Description = "Towing policy", EmailAddress = "b@example.com" }
        });
        api.On("DELETE", "/SentForms", true);

        var sentForms = new SentFormsViewModel(new WindowManager(), api.Start());
        await FakeApi.Until(() => sentForms.SentForms != null);
        // The first request is the list load, filtered by AppState.SelectedLocations [2].
        Assert.Equal("?locations=2", api.Requests[0].Query);

        // Ticks only the second row, id 41.
        sentForms.ToggleSelected(sentForms.SentForms[1]);
        await sentForms.DeleteSelected();

        var delete = Assert.Single(api.Requests, r => r.Method == "DELETE");
        // The DELETE body is a JSON array of the ticked ids, here just 41, and a second list load
        // follows it.
        Assert.Equal("[41]", delete.Body);
        Assert.Equal(2, api.Requests.Count(r => r.Path == "/SentForms/Locations"));
    }

    private class MailRecorder : IHandle<AppEvent>
    {
        /// <summary>
        /// Every AppEvent heard, in order of arrival.
        /// </summary>
        public List<AppEvent> Events { get; } = new();

        public Task HandleAsync(AppEvent message, CancellationToken cancellationToken)
        {
            Events.Add(message);
            return Task.CompletedTask;
        }
    }
}
