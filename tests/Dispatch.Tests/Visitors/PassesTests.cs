/*
 * Tests the passes screen from start to finish: the account's pass list loads, a new pass is saved
 * through the detail screen that Windows records, and the list reloads. Printing three passes
 * starting at number 100 must then yield one PDF of two pages in a temporary folder. Start also
 * routes IoC's IMapper look-ups to this class's mapper.
 */
using AutoMapper;
using Caliburn.Micro;
using Common.DTOs.Account;
using Common.DTOs.Passes;
using Dispatch.Mapping;
using Dispatch.ViewModels.Passes;
using UglyToad.PdfPig;

namespace Dispatch.Tests.Visitors;

/// <summary>
/// An account's visitor passes (MainViewModel.OpenPasses opens PassViewModel), defined in PassDetailViewModel
/// and printed two to a page (TwoPassWithImageWithDatePanel).
/// </summary>
public class PassesTests
{
    private readonly FakeApi _api = new();
    private readonly IMapper _mapper = new MapperConfiguration(c => c.AddProfile<Maps>()).CreateMapper();

    [Fact]
    public async Task NewPass_IsSavedAndListed_AndPrintsNumberedPassesTwoToAPage()
    {
        _api.On("GET", "/Pass/Account/7", new[]
            {
                new PassDto
                {
                    PassId = 5, AccountId = 7, PassNumber = 100, Color = "GREEN", Line1Text = "ELM COURT VISITOR", Line2Text = "Park in guest spaces",
                    Template = new PassTemplateDto { Name = "TwoPassWithImageWithDatePanel", HasLine1 = true, HasLine2 = true }
                }
            })
            .On("POST", "/Pass", 5);
        var windows = new Windows();
        var vm = new PassViewModel(windows, new EventAggregator(), Start(), _mapper)
        {
            Account = new AccountNameDto { AccountId = 7, PropertyName = "ELM COURT" }
        };
        // Loads the account's passes: the first GET of /Pass/Account/7.
        await vm.AccountSelected();

        await vm.NewPass();
        var detail = Assert.IsType<PassDetailViewModel>(Assert.Single(windows.Shown));
        // The detail screen is given the account directly, and the POST body must carry its id, 7.
        detail.SelectedAccount = vm.Account;
        detail.Pass.Description = "Guest pass";
        await detail.Save();

        Assert.Contains("\"description\":\"Guest pass\"", _api.Requests.Single(r => r.Method == "POST").Body);
        Assert.Contains("\"accountId\":7,", _api.Requests.Single(r => r.Method == "POST").Body);
        // A second GET of the account's list shows that the save made the list reload.
        await FakeApi.Until(() => _api.Requests.Count(r => r.Path == "/Pass/Account/7") == 2);

        using var temp = new OwnTempFolder();
        vm.SelectedPass = vm.Passes[0];
        // Three passes from number 100 give 100, 101 and 102; at two to a page that makes two
        // pages, and 103 must not appear.
        vm.PassCount = 3;
        vm.Print();

        var pdf = Assert.Single(temp.Pdfs());
        using var document = PdfDocument.Open(pdf);
        Assert.Equal(2, document.NumberOfPages);
        var text = string.Join(" ", document.GetPages().SelectMany(p => p.GetWords()).Select(w => w.Text));
        Assert.Contains("No. 100", text);
        Assert.Contains("No. 102", text);
        Assert.DoesNotContain("No. 103", text);
        Assert.Contains("Park in guest spaces", text);
        Assert.Contains("Date:", text);
        File.Delete(pdf);
    }

    /// <summary>The fake API, and the mapper too for the screens' account look-ups (IoC).</summary>
    private IHttpClientFactory Start()
    {
        var factory = _api.Start();
        // Each call wraps whatever resolver is current, so IMapper resolves to this class's mapper
        // and every other type falls through.
        var services = IoC.GetInstance;
        IoC.GetInstance = (type, key) => type == typeof(IMapper) ? _mapper : services(type, key);
        return factory;
    }

    /// <summary>
    /// Records every screen passed to it and displays nothing; dialogs return null, and popups are
    /// recorded through ShowWindowAsync.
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
