/*
 * Tests for the visitor-list screens, run against a fake HTTP API and a real Caliburn event
 * aggregator with a recorder subscribed to catch the e-mails they publish. Each test registers
 * canned replies, builds a view model through Start, and calls its commands in the order a user
 * would. It then checks the recorded e-mails, the PDF text or the request body the screen sent.
 */
using System.Text.Json;
using AutoMapper;
using Caliburn.Micro;
using Common.Classes;
using Common.DTOs.Account;
using Dispatch.Mapping;
using Dispatch.Models;
using Dispatch.Models.Visitor_Call;
using Dispatch.ViewModels.VisitorCalls;
using UglyToad.PdfPig;

namespace Dispatch.Tests.Visitors;

/// <summary>
/// An account's visitor list, made as a PDF (VisitorList) and e-mailed to the property or to the drivers at
/// work (EmailVisitorListViewModel, MainViewModel.EmailVisitorList), or looked up for a period (CallsByAccountViewModel).
/// The e-mail itself is sent by the main window on the AppEvent these screens publish.
/// </summary>
public class VisitorListsTests
{
    /// <summary>
    /// A single call shaped like the API's camelCase JSON, reused as the canned reply for every
    /// calls endpoint; its plate and phone number are what later assertions look for.
    /// </summary>
    private static readonly object[] Calls =
    [
        new
        {
            id = 30,
            phoneNumber = "5555550100",
            dateCalled = "2026-03-04T21:15:00",
            vehicle = new { make = "FORD", model = "F150", plate = "XYZ789", resident = new { name = "J SMITH", unit = "2B", address = new { streetAddress = "12 ELM ST" } } }
        }
    ];

    private readonly FakeApi _api = new();
    private readonly IMapper _mapper = new MapperConfiguration(c => c.AddProfile<Maps>()).CreateMapper();
    private readonly EventAggregator _events = new();
    private readonly Recorder _emails = new();

    public VisitorListsTests()
    {
        // Handlers subscribed this way run on the publishing thread, so each e-mail is recorded
        // during the publish without needing a UI dispatcher.
        _events.SubscribeOnPublishedThread(_emails);
    }

    [Fact]
    public async Task VisitorList_IsMadeForThePeriod_AndMailedToTheAccountAndTheDriversTicked()
    {
        // Only CallsInPeriod is registered here, while the test that sets CurrentPeriod to false
        // registers CallsToday instead.
        _api.On("GET", "/Users/WorkingDriversEmail/1", new[] { new { userId = 3, email = "ann@drivers.example" }, new { userId = 4, email = "bob@drivers.example" } })
            .On("GET", "/VisitorCalls/Account/7/CallsInPeriod", Calls)
            .On("GET", "/EmailAddresses/Account/7", new[] { new EmailAddressModel { Address = "office@elmcourt.example" } });
        var vm = new EmailVisitorListViewModel(new WindowManager(), _events, _mapper, Start())
        {
            SelectedAccount = new AccountNameDto { AccountId = 7, LocationId = 1, PropertyName = "ELM COURT" }
        };

        await vm.AccountSelected();
        vm.ToggleDriverSelected(vm.Drivers[1]);
        await vm.SendList();

        // The account's e-mail is expected first and the drivers' second; each To list is joined
        // with ';' so several addresses compare as one string.
        Assert.Equal(new[] { ("ELM COURT", "office@elmcourt.example"), ("Driver(s)", "bob@drivers.example") },
            _emails.Sent.Select(e => (e.Item, string.Join(";", e.To))));
        Assert.All(_emails.Sent, e => Assert.Equal((ActionType.SendEmail, Entity.VisitorList), (e.Action, e.Entity)));
        // The attachment entry is a file path, which PdfPig opens to read the list's words.
        var pdf = Assert.Single(_emails.Sent[0].Attachments);
        using var document = PdfDocument.Open(pdf);
        var text = string.Join(" ", document.GetPages().SelectMany(p => p.GetWords()).Select(w => w.Text));
        Assert.Contains("ELM COURT VISITOR LIST", text);
        Assert.Contains("XYZ789", text);
        // The stored number 5555550100 must appear formatted as (555) 555-0100 in the PDF.
        Assert.Contains("(555) 555-0100", text);
    }

    [Fact]
    public async Task AnAccountWithoutEmailAddresses_GetsNoEmail()
    {
        _api.On("GET", "/Users/WorkingDriversEmail/1", Array.Empty<object>())
            .On("GET", "/VisitorCalls/Account/7/CallsToday", Calls);
        var vm = new EmailVisitorListViewModel(new WindowManager(), _events, _mapper, Start())
        {
            SelectedAccount = new AccountNameDto { AccountId = 7, LocationId = 1, PropertyName = "ELM COURT" },
            CurrentPeriod = false
        };
        await vm.AccountSelected();

        await vm.SendList();

        // No reply is registered for the addresses, yet the screen still has to ask for them
        // before deciding to send nothing.
        Assert.Contains(_api.Requests, r => r.Path == "/EmailAddresses/Account/7");
        Assert.Empty(_emails.Sent);
    }

    [Fact]
    public async Task CallsByAccount_AsksForThePeriodPicked()
    {
        _api.On("GET", "/VisitorCalls/Account", Calls);
        var vm = new CallsByAccountViewModel(new WindowManager(), _mapper, _events, Start())
        {
            SelectedAccount = new AccountNameDto { AccountId = 7, PropertyName = "ELM COURT" }
        };

        vm.OpenStartDateTimeDialog();
        vm.StartDate = new DateTime(2026, 3, 1);
        // Only the time of day is used; its date part is dropped, so 1 March 2026 with 18:00 gives
        // 2026-03-01 18:00, as checked below.
        vm.StartTime = new DateTime(2000, 1, 1, 18, 0, 0);
        vm.StartDateTimeDialogSave();
        vm.OpenEndDateTimeDialog();
        vm.EndDate = new DateTime(2026, 3, 4);
        vm.EndTime = new DateTime(2000, 1, 1, 6, 30, 0);
        vm.EndDateTimeDialogSave();
        await vm.AccountSelected();

        // Web defaults read the camelCase body; Assert.Single also proves that exactly one request
        // was made.
        var sent = JsonSerializer.Deserialize<CallsByAccountModel>(Assert.Single(_api.Requests).Body, new JsonSerializerOptions(JsonSerializerDefaults.Web));
        Assert.Equal((7, new DateTime(2026, 3, 1, 18, 0, 0), new DateTime(2026, 3, 4, 6, 30, 0)), (sent.AccountId, sent.StartDate, sent.EndDate));
        Assert.Equal("XYZ789", Assert.Single(vm.Calls).Vehicle.Plate);
    }

    /// <summary>The fake API, and the mapper too for the screens' account look-ups (IoC).</summary>
    private IHttpClientFactory Start()
    {
        var factory = _api.Start();
        var services = IoC.GetInstance;
        // The previous resolver is kept and called for every other type, so only IMapper is
        // swapped for the test's mapper.
        IoC.GetInstance = (type, key) => type == typeof(IMapper) ? _mapper : services(type, key);
        return factory;
    }

    /// <summary>The e-mails asked of the main window, with their addressees as they were when asked.</summary>
    private class Recorder : IHandle<AppEvent>
    {
        public List<(ActionType Action, Entity Entity, string Item, List<string> To, List<string> Attachments)> Sent { get; } = new();

        public Task HandleAsync(AppEvent message, CancellationToken cancellationToken)
        {
            if (message.EmailMessage != null)
            {
                // ToList copies the addresses and attachments at publish time, so later changes to
                // the message's lists leave the record unchanged.
                Sent.Add((message.Action, message.Entity, message.Item, message.EmailMessage.ToAddresses.ToList(), message.EmailMessage.Attachments.ToList()));
            }

            return Task.CompletedTask;
        }
    }
}
