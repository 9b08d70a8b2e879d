/*
 * Renders one day's tow records as a landscape Letter PDF table with QuestPDF. The caller passes
 * the tows, the date printed in the page header, and a flag that picks a ten-column commercial
 * layout or a sixteen-column layout. Generate writes the file and returns failures as a tuple
 * instead of throwing. QuestPDF calls Compose, which sets up the page, header and footer and hands
 * the body to ComposeContent, where each tow becomes one table row.
 */
using Common.DTOs.Tow;
using Common.Extensions;
using Dispatch.Reports.Components;
using QuestPDF.Fluent;
using QuestPDF.Helpers;
using QuestPDF.Infrastructure;

namespace Dispatch.Reports.Tow;

/// <summary>
/// Rows appear in list order with no sorting or filtering, and an empty list yields a table with
/// only its header row.
/// </summary>
public class DispatchLogReport(List<DispatchLogDto> tows, DateOnly date, bool commercial) : IDocument
{
    private readonly bool _commercial = commercial;
    /// <summary>
    /// The date is only printed in the header and is never used to select which tows appear.
    /// </summary>
    private DateOnly _date = date;
    private List<DispatchLogDto> _tows = tows;

    public void Compose(IDocumentContainer container)
    {
        container.Page(page =>
        {
            // Landscape Letter is 792 points wide, so 752 remain inside the 20-point margins; the
            // commercial columns sum to 685 and the other layout to 725, so both tables fit.
            page.Size(PageSizes.Letter.Landscape());
            page.DefaultTextStyle(x => x.FontSize(8));
            page.Margin(20);

            page.Content()
                .Element(ComposeContent);

            // The 120-point left padding moves the date away from the page's left edge.
            page.Header()
                .PaddingLeft(120)
                .Text($"Date: {_date:M/d/yyyy}")
                .FontSize(10);

            page.Footer().Component<PageFooter>();
        });
    }

    /// <summary>
    /// Returns (true, null) on success, so callers must check the flag before reading the message.
    /// </summary>
    public (bool success, string message) Generate(string savePath)
    {
        try
        {
            this.GeneratePdf(savePath);
            return (true, null);
        }
        catch (Exception e)
        {
            // The inner message is appended even when there is no inner exception, so the text
            // then ends with ": " and nothing after it.
            return (false, e.Message + ": " + e.InnerException?.Message);
        }
    }

    public DocumentMetadata GetMetadata() => new();

    private void ComposeContent(IContainer container)
    {
        // The flag is read once per render, so every row in a document uses the same layout.
        if (_commercial)
        {
            container.Table(table =>
            {
                table.ColumnsDefinition(cols =>
                {
                    cols.ConstantColumn(40);
                    cols.ConstantColumn(30);
                    cols.ConstantColumn(45);
                    cols.ConstantColumn(140);
                    cols.ConstantColumn(120);
                    cols.ConstantColumn(50);
                    cols.ConstantColumn(130);
                    cols.ConstantColumn(50);
                    cols.ConstantColumn(50);
                    cols.ConstantColumn(30);
                });

                // Header labels must stay in the same order as the ten column widths above,
                // because cells fill columns left to right.
                table.Header(header =>
                {
                    header.Cell().AlignCenter().Text("Date");
                    header.Cell().Text("Type");
                    header.Cell().Text("Invoice");
                    header.Cell().Text("Location");
                    header.Cell().Text("Vehicle Type");
                    header.Cell().Text("Plate");
                    header.Cell().Text("Bill To");
                    header.Cell().AlignCenter().Text("Fee");
                    header.Cell().Text("Driver");
                    header.Cell().Text("Release");
                });

                // Each tow must add exactly ten cells; an extra or missing cell shifts every later
                // value into the wrong column.
                foreach (var tow in _tows)
                {
                    // Missing fees count as zero, so TowFee 125 with InvoiceFee null shows 125 in
                    // the current culture's currency format.
                    var fee = (tow.TowFee ?? 0) + (tow.InvoiceFee ?? 0);
                    // Any tow not flagged as booted is labelled Relo.
                    var type = tow.Booted ? "Boot" : "Relo";
                    var vehicle = $"{tow.VehicleYear.ToLastTwoChars()} {tow.VehicleMake} {tow.VehicleModel}";

                    table.Cell().Border(1).AlignMiddle().PaddingHorizontal(2).Text(tow.TowedDateTime.HasValue ? tow.TowedDateTime.Value.ToString("MM/dd/yy") : string.Empty);
                    table.Cell().Border(1).AlignMiddle().PaddingHorizontal(2).Text(type);
                    // The Invoice column shows the same invoice number that the other layout
                    // labels ICC#.
                    table.Cell().Border(1).AlignMiddle().PaddingHorizontal(2).Text(tow.IccInvoiceNumber);
                    table.Cell().Border(1).AlignMiddle().PaddingHorizontal(2).Text(tow.AccountName);
                    table.Cell().Border(1).AlignMiddle().PaddingHorizontal(2).Text(vehicle);
                    table.Cell().Border(1).AlignMiddle().PaddingHorizontal(2).Text(tow.License);
                    // Bill To repeats the account name only when Status equals 3 and is otherwise
                    // blank.
                    table.Cell().Border(1).AlignMiddle().PaddingHorizontal(2).Text(tow.Status == 3 ? tow.AccountName : string.Empty);
                    table.Cell().Border(1).AlignMiddle().PaddingHorizontal(2).Text(fee.ToString("c"));
                    table.Cell().Border(1).AlignMiddle().PaddingHorizontal(2).Text(tow.DriverName);
                    // The release date omits the year and stays blank while ReleasedDateTime is
                    // null.
                    table.Cell().Border(1).AlignMiddle().PaddingHorizontal(2).Text(!tow.ReleasedDateTime.HasValue ? string.Empty : tow.ReleasedDateTime.Value.ToString("M/d"));
                }

            });
        }
        else
        {
            container.Table(table =>
            {
                table.ColumnsDefinition(cols =>
                {
                    cols.ConstantColumn(30);
                    cols.ConstantColumn(180);
                    cols.ConstantColumn(15);
                    cols.ConstantColumn(60);
                    cols.ConstantColumn(70);
                    cols.ConstantColumn(40);
                    cols.ConstantColumn(50);
                    cols.ConstantColumn(20);
                    cols.ConstantColumn(40);
                    cols.ConstantColumn(20);
                    cols.ConstantColumn(30);
                    cols.ConstantColumn(30);
                    cols.ConstantColumn(30);
                    cols.ConstantColumn(40);
                    cols.ConstantColumn(40);
                    cols.ConstantColumn(30);
                });

                table.Header(header =>
                {
                    header.Cell().AlignCenter().Text("ICC#");
                    header.Cell().Text("Account/Reason");
                    header.Cell().Text("Yr");
                    header.Cell().Text("Make");
                    header.Cell().Text("Model");
                    header.Cell().Text("Color");
                    header.Cell().Text("Plate");
                    header.Cell().AlignCenter().Text("St");
                    header.Cell().AlignCenter().Text("Last 6");
                    header.Cell().AlignCenter().Text("Trk");
                    header.Cell().AlignCenter().Text("Driver");
                    header.Cell().AlignCenter().Text("Up");
                    header.Cell().AlignCenter().Text("At");
                    header.Cell().AlignCenter().Text("Fee");
                    header.Cell().AlignCenter().Text("Paid");
                    header.Cell().AlignCenter().Text("Release");
                });

                foreach (var tow in _tows)
                {
                    // This fee uses the same null-as-zero sum as the commercial layout.
                    var fee = (tow.TowFee ?? 0) + (tow.InvoiceFee ?? 0);
                    var paid = string.Empty;
                    // Status 2 overrides any PayAmount, so such a row reads Junked even when a
                    // payment is recorded.
                    if (tow.Status == 2)
                        paid = "Junked";
                    else
                        paid = tow.PayAmount != null ? tow.PayAmount.Value.ToString("c") : string.Empty;

                    // This cell has no horizontal padding, unlike the data cells that follow it.
                    table.Cell().Border(1).AlignMiddle().Text(tow.IccInvoiceNumber);
                    // The account name sits above the reason in 6-point text, which can make this
                    // row taller than its neighbours.
                    table.Cell().Border(1).Column(col =>
                    {
                        col.Item().PaddingHorizontal(2).Text(tow.AccountName);
                        col.Item().PaddingHorizontal(2).Text(tow.ReasonForTow).FontSize(6);
                    });
                    
                    table.Cell().Border(1).AlignMiddle().PaddingHorizontal(2).Text(tow.VehicleYear.ToLastTwoChars());
                    table.Cell().Border(1).AlignMiddle().PaddingHorizontal(2).Text(tow.VehicleMake);
                    table.Cell().Border(1).AlignMiddle().PaddingHorizontal(2).Text(tow.VehicleModel);
                    table.Cell().Border(1).AlignMiddle().PaddingHorizontal(2).Text(tow.VehicleColor);
                    table.Cell().Border(1).AlignMiddle().PaddingHorizontal(2).Text(tow.License);
                    table.Cell().Border(1).AlignMiddle().AlignCenter().PaddingHorizontal(2).Text(tow.LicenseState);
                    table.Cell().Border(1).AlignMiddle().AlignCenter().PaddingHorizontal(2).Text(tow.LastSixVin);
                    table.Cell().Border(1).AlignMiddle().AlignCenter().PaddingHorizontal(2).Text(tow.TruckNo);
                    table.Cell().Border(1).AlignMiddle().AlignCenter().PaddingHorizontal(2).Text(tow.DriverIccNo);
                    // The Up and At columns show only clock times, so the day is not visible in
                    // the row.
                    table.Cell().Border(1).AlignMiddle().AlignCenter().PaddingHorizontal(2).Text(tow.TowedDateTime.HasValue ? tow.TowedDateTime.Value.ToString("h:mm tt") : string.Empty);
                    table.Cell().Border(1).AlignMiddle().AlignCenter().PaddingHorizontal(2).Text(tow.NotificationDateTime.HasValue ? tow.NotificationDateTime.Value.ToString("h:mm tt") : string.Empty);
                    table.Cell().Border(1).AlignMiddle().AlignCenter().PaddingHorizontal(2).Text(fee.ToString("c"));
                    table.Cell().Border(1).AlignMiddle().AlignCenter().PaddingHorizontal(2).Text(paid);
                    // Release, as in the commercial layout, shows month and day only and is blank
                    // until the tow is released.
                    table.Cell().Border(1).AlignMiddle().AlignCenter().PaddingHorizontal(2).Text(!tow.ReleasedDateTime.HasValue ? string.Empty : tow.ReleasedDateTime.Value.ToString("M/d"));
                }
            });
        }
    }
}
