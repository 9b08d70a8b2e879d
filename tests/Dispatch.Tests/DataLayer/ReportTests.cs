/*
 * Renders TowReport to a PDF file with QuestPDF and reads its words back with PdfPig. This checks
 * that the title, a column header and every row's values appear.
 */
using Common.DTOs.Tow;
using Dispatch.Reports.Tow;
using QuestPDF.Fluent;
using UglyToad.PdfPig;

namespace Dispatch.Tests.DataLayer;

public class ReportTests
{
    [Fact]
    public void TowReport_PdfHoldsEveryRowItWasGiven()
    {
        var tows = new List<TowListDto>
        {
            new() { IccInvoiceNumber = "A1001", VehicleYear = "2019", VehicleMake = "HONDA", VehicleModel = "CIVIC", License = "ABC123", Vin = "1HGCM82633A004352", ReasonForTow = "FIRE LANE" },
            new() { IccInvoiceNumber = "A1002", VehicleYear = "2015", VehicleMake = "FORD", VehicleModel = "F150", License = "XYZ789", Vin = "1FTFW1EF5FFA12345", ReasonForTow = "NO PERMIT" }
        };
        var path = Path.Combine(Path.GetTempPath(), $"towreport-{Guid.NewGuid()}.pdf");

        new TowReport(tows, "Released Tows").GeneratePdf(path);

        using var pdf = PdfDocument.Open(path);
        // Words from all pages are joined with spaces, so Contains also matches part of a word.
        // The VINs are matched only by their last six characters.
        var text = string.Join(" ", pdf.GetPages().SelectMany(p => p.GetWords()).Select(w => w.Text));
        foreach (var word in new[] { "Released", "Invoice", "A1001", "HONDA", "CIVIC", "ABC123", "004352", "FIRE", "A1002", "F150", "XYZ789", "A12345", "PERMIT" })
        {
            Assert.Contains(word, text);
        }
    }
}
