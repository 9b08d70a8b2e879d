/*
 * Exercises the report screens and report generators against the fake API. Each test registers
 * canned tow data, runs a repository call or a view model's View, Print or generate step, and
 * checks the request the code sent and the words of the file it wrote. PDFs are read back with
 * PdfPig, and XPS print output is unzipped and scraped for its glyph text. Printing goes through
 * PrintWithoutAPrinter, which lets the report file be written and then absorbs the failure of the
 * absent WPF print stack. AppState makes location 2 both the user's location and the only selected
 * one.
 */
using System.IO.Compression;
using System.Text.RegularExpressions;
using Caliburn.Micro;
using Common.Classes;
using Common.DTOs.Location;
using Common.DTOs.Tow;
using Common.DTOs.User;
using Dispatch.Classes;
using Dispatch.Models;
using Dispatch.Models.Tow;
using Dispatch.Reports.Tow;
using Dispatch.Services;
using Dispatch.Static;
using Dispatch.ViewModels.Reports;
using Dispatch.ViewModels.Tow;
using UglyToad.PdfPig;

namespace Dispatch.Tests.Reports;

public class ReportScreensTests
{
    /// <summary>
    /// Fresh per test, and its Requests list is in call order, so [0] is the first call a test
    /// causes.
    /// </summary>
    private readonly FakeApi _api = new();

    public ReportScreensTests()
    {
        // User 5 at location 2 with only location 2 selected, so a screen defaults to location 2
        // whichever of the two it reads.
        AppState.Token = new TokenResponse { Token = "t", User = new UserNameDto { UserId = 5, LocationId = 2 } };
        AppState.SelectedLocations = new List<int> { 2 };
        // Ids 1, 2 and 3 sit at indexes 0, 1 and 2, and tests pick locations by index: for
        // example, Locations[2] is id 3.
        AppState.Locations = new List<LocationModel>
        {
            new() { LocationId = 1, Name = "Rolling Meadows" },
            new() { LocationId = 2, Name = "Lynwood" },
            new() { LocationId = 3, Name = "Rockford" }
        };
    }

    // The shift report's end-of-shift print: the last posted shift, the unposted tows, the PDF, posting the tows.
    [Fact]
    public async Task ShiftReport_PostsTheUnpostedTowsForTheNextShift()
    {
        _api.On("GET", "/Tows/LastDateAndShift/2", new LastDateAndShiftModel { Date = new DateTime(2026, 3, 9), Shift = 3 });
        _api.On("GET", "/Tows/Unposted/2", new[] { new ShiftReportModel { TowId = 11, IccInvoiceNumber = "A2001", PayAmount = 150m, Status = 1 } });
        _api.On("PUT", "/Tows/Post", true);
        var tows = new TowRepository(_api.Start());

        // The last posted shift is 03/09/2026 shift 3, so the next shift to post is the following
        // day's first: 03/10/2026 shift 1.
        var last = await tows.GetLastDateAndShift(2);
        var unposted = await tows.GetUnposted(2);
        // GenerateReport returns a flag and a message. The message is passed to Assert.True so
        // that a failure shows why.
        var (success, message) = new Dispatch.Reports.Tow.Shift.ShiftReport(unposted, ShiftReportType.EndOfShift, last.Date.AddDays(1), 1).GenerateReport();
        Assert.True(success, message);
        // Posts every unposted tow id, here just 11, under the new date and shift.
        Assert.True(await tows.PostTows(new PostTowsModel { TowIds = unposted.Select(t => t.TowId).ToList(), PostDate = last.Date.AddDays(1), PostShift = 1 }));

        var post = _api.Requests.Single(r => r.Method == "PUT");
        Assert.Equal("/Tows/Post", post.Path);
        Assert.Contains("\"towIds\":[11]", post.Body);
        Assert.Contains("\"postShift\":1", post.Body);
        // The date has an unspecified DateTimeKind, so it serialises with no offset.
        Assert.Contains("\"postDate\":\"2026-03-10T00:00:00\"", post.Body);
    }

    // The tow report's search and its "released no charge" print.
    [Fact]
    public async Task TowReport_SearchesAndPrintsReleasedNoCharge()
    {
        _api.On("GET", "/Tows/SearchAdvanced", new[] { new TowListDto { IccInvoiceNumber = "A3001", VehicleMake = "VOLVO", License = "NC123", TowedDateTime = new DateTime(2026, 3, 1, 23, 0, 0), ReleasedDateTime = new DateTime(2026, 3, 2) } });
        // Search type 3 with a start date and no end date set, matching the "Present" period
        // printed below.
        var search = new TowSearchModel { Location = 2, SearchType = 3, StartDate = new DateTime(2026, 3, 1) };

        var tows = await new TowRepository(_api.Start()).Search(search);
        // A unique temp name keeps a run from reading a file left by another run.
        var path = Path.Combine(Path.GetTempPath(), $"nocharge-{Guid.NewGuid()}.pdf");
        var (success, error) = new ReleasedNoChargeReport("Released No Charge", "Period: 03/01/26 - Present", tows).Generate(path);

        Assert.True(success, error);
        Assert.Contains("\"searchType\":3", _api.Requests[0].Body);
        using var pdf = PdfDocument.Open(path);
        var text = string.Join(" ", pdf.GetPages().Select(p => p.Text));
        Assert.Contains("A3001", text);
        Assert.Contains("VOLVO", text);
    }

    [Fact]
    public async Task TowTotals_ShowsEachDriverAndTheTotalsRow()
    {
        _api.On("GET", "/Tows/ByLocationDateRange", new[]
        {
            new TowTotalModel { DriverName = "Bo Diaz", Light = 10, Medium = 2, Heavy = 1, Total = 13 },
            new TowTotalModel { DriverName = "Al Ruiz", Light = 4, Medium = 0, Heavy = 3, Total = 7 }
        });
        // No location is chosen before the first View, so that request uses the screen's default
        // location.
        var vm = new TowTotalsViewModel(_api.Start());

        await vm.View();
        Assert.Contains("\"location\":2", _api.Requests[0].Body);
        vm.SelectedLocation = AppState.Locations[2];
        // Locations[2] is Rockford, id 3, so this second View sends location 3.
        await vm.View();

        // Totals holds the two driver rows as returned, while TowTotals holds only the summed row.
        Assert.Equal(2, vm.Totals.Count);
        var totals = Assert.Single(vm.TowTotals);
        // The totals row sums the drivers: light is 10+4=14, medium is 2+0=2, heavy is 1+3=4 and
        // total is 13+7=20.
        Assert.Equal(("TOTALS", 14, 2, 4, 20), (totals.DriverName, totals.Light, totals.Medium, totals.Heavy, totals.Total));
        Assert.Contains("\"location\":3", _api.Requests[1].Body);
    }

    [Fact]
    public async Task DriverTotals_FromAStartingInvoice()
    {
        _api.On("GET", "/Tows/DriverTotals/A1000", new[] { new DriverTotal { DriverName = "Bo Diaz", Light = 6, Boots = 1, LocationId = 2 } });
        var vm = new DriverTotalsViewModel(_api.Start());
        // Getting totals is disabled until a starting invoice is entered.
        Assert.False(vm.CanGetTotals);

        vm.StartingInvoice = "A1000";
        // Not awaited, so the test polls for the result. The invoice becomes the last path segment
        // of the request.
        vm.GetTotals();
        await FakeApi.Until(() => vm.DriverTotals != null);

        Assert.Equal(6, Assert.Single(vm.DriverTotals).Light);
        Assert.True(vm.CanSlack);
    }

    [Fact]
    public async Task TowsByDriver_SplitsTheDriversWeekByKind_AndPrintsIt()
    {
        // B1 has weight 1 like L1 but is expected only under Boots, so being booted takes
        // precedence over the weight split.
        var tows = new[]
        {
            new TowByDriverModel { IccInvoiceNumber = "L1", AccountName = "Elm Court", TowedDateTime = DateTime.Today, VehicleWeightId = 1 },
            new TowByDriverModel { IccInvoiceNumber = "M1", AccountName = "Elm Court", TowedDateTime = DateTime.Today, VehicleWeightId = 2 },
            new TowByDriverModel { IccInvoiceNumber = "H1", AccountName = "Oak Plaza", TowedDateTime = DateTime.Today, VehicleWeightId = 3 },
            new TowByDriverModel { IccInvoiceNumber = "B1", AccountName = "Oak Plaza", TowedDateTime = DateTime.Today, VehicleWeightId = 1, Booted = true }
        };
        _api.On("GET", "/Tows/DriverDateRange", tows);
        _api.On("GET", "/Tows/DriverDateRange/Spots", new[] { new TowByDriverModel { IccInvoiceNumber = "S1", AccountName = "Pine Row", TowedDateTime = DateTime.Today } });
        // Splits come back as an empty array, so SplitTows becomes an empty list rather than
        // staying null, which lets the poll below finish.
        _api.On("GET", "/Tows/DriverDateRange/Splits", Array.Empty<TowByDriverModel>());
        var vm = new TowsByDriverViewModel(new WindowManager(), new EventAggregator(), null, _api.Start());
        // DayOfWeek counts Sunday as 0, so this is the Sunday that starts the current week: on a
        // Wednesday it is three days back, and on a Sunday it is today.
        var sunday = DateTime.Today.AddDays(-(int)DateTime.Today.DayOfWeek);

        vm.SelectedDriver = new UserNameDto { UserId = 31, FirstName = "Bo", LastName = "Diaz" };
        // Setting the driver starts the loads, and SplitTows being set is taken as the sign that
        // they are done.
        await FakeApi.Until(() => vm.SplitTows != null);

        Assert.Equal(new[] { "L1" }, vm.LightTows.Select(t => t.IccInvoiceNumber));
        Assert.Equal(new[] { "M1" }, vm.MediumTows.Select(t => t.IccInvoiceNumber));
        Assert.Equal(new[] { "H1" }, vm.HeavyTows.Select(t => t.IccInvoiceNumber));
        Assert.Equal(new[] { "B1" }, vm.Boots.Select(t => t.IccInvoiceNumber));
        Assert.Equal(new[] { "S1" }, vm.SpotTows.Select(t => t.IccInvoiceNumber));
        Assert.Empty(vm.SplitTows);
        Assert.All(_api.Requests, r => Assert.Contains("\"driverId\":31", r.Body));
        // The week runs from Sunday 00:00:00 to Saturday 23:59:59, six days later.
        Assert.Contains($"\"startDate\":\"{sunday:yyyy-MM-dd}T00:00:00", _api.Requests[0].Body);
        Assert.Contains($"\"endDate\":\"{sunday.AddDays(6):yyyy-MM-dd}T23:59:59", _api.Requests[0].Body);

        // Moving the start back a week reloads the data, so the newest request carries the Sunday
        // seven days earlier.
        await vm.DecrementStartDate();
        Assert.Contains($"\"startDate\":\"{sunday.AddDays(-7):yyyy-MM-dd}T00:00:00", _api.Requests[^1].Body);

        var xps = Path.Combine(Path.GetTempPath(), "TowsByDriver.xps");
        // File.Delete does nothing when the file is missing. Deleting first means the words read
        // below come from this run's print.
        File.Delete(xps);
        // Print is synchronous, so it is wrapped in a lambda that returns a completed task to fit
        // the helper.
        await PrintWithoutAPrinter(() => { vm.Print(); return Task.CompletedTask; });
        var words = XpsWords(xps);
        Assert.Contains("Diaz:", words);
        Assert.Contains("H1", words);
        Assert.Contains("S1", words);
    }

    [Fact]
    public async Task TowsByAccount_TotalsOfTheChosenLocation()
    {
        _api.On("GET", "/Tows/TotalsByAccount", new[] { new TowTotalByAccountDto { AccountName = "Elm Court", Light = 3, Heavy = 1 } });
        var vm = new TowsByAccountViewModel(_api.Start()) { SelectedLocation = AppState.Locations[0] };

        await vm.View();

        // The DTO sets no Total, so the 4 is derived from its counts: 3 light plus 1 heavy.
        Assert.Equal(4, Assert.Single(vm.Totals).Total);
        Assert.Contains("\"locationId\":1", _api.Requests[0].Body);

        var xps = Path.Combine(Path.GetTempPath(), "TowsByAccount.xps");
        File.Delete(xps);
        await PrintWithoutAPrinter(() => { vm.Print(); return Task.CompletedTask; });
        // Glyph runs are matched whole, so the account name is checked through one of its words.
        Assert.Contains("Court", XpsWords(xps));
    }

    [Fact]
    public async Task YardList_PrintsTheActiveTowsOfTheYard_WithoutCommercialOnes_NewestDayFirst()
    {
        _api.On("GET", "/Tows", new[]
        {
            new TowListDto { IccInvoiceNumber = "A1001", License = "ZZZ111", TowedDateTime = new DateTime(2026, 3, 1, 8, 0, 0) },
            new TowListDto { IccInvoiceNumber = "T2002", License = "COM222", TowedDateTime = new DateTime(2026, 3, 3, 9, 0, 0) },
            new TowListDto { IccInvoiceNumber = "A1003", License = "AAA333", TowedDateTime = new DateTime(2026, 3, 3, 7, 0, 0) }
        });
        var vm = new YardListViewModel(_api.Start()) { SelectedLocation = AppState.Locations[1] };
        var path = Path.Combine(Path.GetTempPath(), "Yardlist.pdf");
        File.Delete(path);

        // vm.Print already returns a Task, so it is passed as it is.
        await PrintWithoutAPrinter(vm.Print);

        // Location 2 comes from Locations[1], and only active tows are asked for.
        Assert.Equal("?locations=2&towStatus=Active", _api.Requests[0].Query);
        // Keeps only invoice-like words, an A or a T followed by four digits, in print order.
        var invoices = XpsWords(path).Where(w => Regex.IsMatch(w, "^[AT]\\d{4}$")).ToList();
        // T2002 is left out, and A1003 from 03/03 comes before A1001 from 03/01, newest day first.
        Assert.Equal(new[] { "A1003", "A1001" }, invoices);
    }

    [Fact]
    public async Task IccAnnual_ShowsLastYearsValues()
    {
        // The previous calendar year by the local clock; it forms the last segment of the request
        // path.
        var year = DateTime.Now.Year - 1;
        _api.On("GET", $"/Tows/IccReport/{year}", new IccAnnualReportDto { FirstInvoiceNumber = "A0001", TotalTows = 812, Junked = 40 });
        var vm = new IccAnnualViewModel(_api.Start());

        await vm.View();

        Assert.Equal(812, vm.Report.TotalTows);
        Assert.Equal("A0001", vm.Report.FirstInvoiceNumber);
    }

    [Fact]
    public async Task BatchTowPdf_WritesOneInvoicePdfPerMonthAndLocation()
    {
        _api.On("GET", "/Locations/Names", new[] { new LocationNameDto { LocationId = 1, Name = "Rolling Meadows" }, new LocationNameDto { LocationId = 3, Name = "Rockford" } });
        _api.On("GET", "/Tows/ByDateRange", new[]
        {
            new TowDetailModel { LocationId = 1, IccInvoiceNumber = "1001", TowedDateTime = new DateTime(2026, 1, 30), VehicleMake = "KIA" },
            new TowDetailModel { LocationId = 1, IccInvoiceNumber = "1002", TowedDateTime = new DateTime(2026, 2, 2), VehicleMake = "SAAB" },
            new TowDetailModel { LocationId = 1, IccInvoiceNumber = "T1003", TowedDateTime = new DateTime(2026, 2, 3), VehicleMake = "MACK" }
        });
        var vm = new BatchTowPdfViewModel(_api.Start());
        await FakeApi.Until(() => vm.Locations != null);
        // Selects the first loaded location, Rolling Meadows with id 1, which is the only id in
        // the search body.
        vm.ToggleLocationSelect(vm.Locations[0]);
        // The range covers January and February 2026, so the batch spans two months.
        vm.StartDate = new DateTime(2026, 1, 1);
        vm.EndDate = new DateTime(2026, 2, 28);
        vm.OutputPath = Path.Combine(Path.GetTempPath(), $"batch-{Guid.NewGuid()}");

        await vm.CreatePfds();

        var search = _api.Requests.Single(r => r.Path == "/Tows/ByDateRange");
        Assert.Contains("\"locations\":[1]", search.Body);
        // Under OutputPath each month gets a folder named year_number_month, holding one file per
        // location named year_month_location.
        var january = Path.Combine(vm.OutputPath, "2026_01_January", "2026_January_Rolling Meadows.pdf");
        var february = Path.Combine(vm.OutputPath, "2026_02_February", "2026_February_Rolling Meadows.pdf");
        // Exactly one of the three makes appears in each file: KIA (01/30) in January and SAAB
        // (02/02) in February. MACK, on invoice T1003, is in neither file, or Single would fail.
        Assert.Equal("KIA", PdfWords(january).Single(w => w is "KIA" or "SAAB" or "MACK"));
        Assert.Equal("SAAB", PdfWords(february).Single(w => w is "KIA" or "SAAB" or "MACK"));
        Assert.Equal("Processing finished...", vm.ProgressText);
        // The create button is enabled again once processing ends.
        Assert.True(vm.CreateButtonEnabled);
    }

    // Print opens the PDF with the shell (no shell here), so the test stops before it: the query the screen
    // builds for the chosen location, the tows of that day, and the log PDF.
    [Fact]
    public async Task DispatchLog_OfTheChosenLocationAndDay()
    {
        _api.On("GET", "/Tows/ByDate", new[] { new DispatchLogDto { IccInvoiceNumber = "R5001", AccountName = "Elm Court", License = "RK555", LicenseState = "IL", TruckNo = "7", VehicleColor = "RED", VehicleMake = "JEEP", TowedDateTime = new DateTime(2026, 3, 4, 22, 15, 0), TowFee = 600m } });
        var vm = new DispatchLogViewModel(_api.Start());
        // Before any choice is made, the screen starts on location 2.
        Assert.Equal(2, vm.SelectedLocation.LocationId);

        vm.SelectedLocation = AppState.Locations[2];
        // Copies the chosen location into DispatchLogQuery, which is what the repository call
        // below sends.
        vm.SetLocation();
        vm.DispatchLogQuery.Date = new DateTime(2026, 3, 4);
        var tows = await new TowRepository(_api.Start()).GetByDate(vm.DispatchLogQuery);
        var path = Path.Combine(Path.GetTempPath(), $"dispatchlog-{Guid.NewGuid()}.pdf");
        var (success, message) = new DispatchLogReport(tows, DateOnly.FromDateTime(vm.DispatchLogQuery.Date), vm.DispatchLogQuery.Commercial).Generate(path);

        Assert.True(success, message);
        Assert.Contains("\"location\":3", _api.Requests[0].Body);
        // The test never sets Commercial, so the true sent here is the query's value as the screen
        // built it.
        Assert.Contains("\"commercial\":true", _api.Requests[0].Body);
        Assert.Contains("R5001", PdfWords(path));
        // The expected text uses the currency format of the culture the test runs under.
        Assert.Contains(600m.ToString("c"), PdfWords(path));
    }

    /// <summary>
    /// Print writes the report, then prints it through WPF's print dialog, which this machine lacks: the call fails
    /// there after the file is written. (On Windows the dialog would wait for a user, so it is not called there.)
    /// </summary>
    private static async Task PrintWithoutAPrinter(Func<Task> print)
    {
        // Fails at once on Windows instead of blocking on the dialog.
        Assert.False(OperatingSystem.IsWindows(), "printing waits for the print dialog on Windows");

        try
        {
            // Only a missing WPF printing assembly is absorbed; any other exception still fails
            // the test.
            await print();
        }
        catch (Exception e) when (e is FileNotFoundException or TypeLoadException)
        {
            // WPF's printing assemblies (ReachFramework, PresentationFramework) are not here.
        }
    }

    private static List<string> PdfWords(string path)
    {
        using var pdf = PdfDocument.Open(path);
        // Uses PdfPig's word extraction, so each entry is one word as laid out on the page.
        return pdf.GetPages().SelectMany(p => p.GetWords()).Select(w => w.Text).ToList();
    }

    private static List<string> XpsWords(string path)
    {
        // An XPS file is a zip package whose fixed pages are .fpage XAML entries.
        using var package = ZipFile.OpenRead(path);
        // The outer ToList runs the whole query before the package is disposed at the end of this
        // method.
        return package.Entries.Where(e => e.FullName.EndsWith(".fpage"))
            .SelectMany(e =>
            {
                using var reader = new StreamReader(e.Open());
                // Each Glyphs element carries its text in a UnicodeString attribute, and the
                // attribute's quoted value is captured.
                return Regex.Matches(reader.ReadToEnd(), "UnicodeString=\"([^\"]*)\"").Select(m => m.Groups[1].Value).ToList();
            })
            .ToList();
    }
}
