/*
 * Builds a one-page bill-back authorization PDF for a single tow with QuestPDF and opens it.
 * GenerateReport starts generation, which calls Compose. Compose lays out a page whose header
 * comes from ComposeHeader and whose body table comes from ComposeContent. Both methods read the
 * tow passed to the constructor, and the header also needs that tow's account. Any failure during
 * generation or display is returned as a message instead of being thrown.
 */
using System.Windows;

using QuestPDF.Drawing;
using QuestPDF.Fluent;
using QuestPDF.Helpers;
using QuestPDF.Infrastructure;

namespace Dispatch.Reports.Tow
{
    public class BillBackReport : IDocument
    {
        private readonly Models.TowDetailModel? _tow;

        public BillBackReport(Models.TowDetailModel tow)
        {
            _tow = tow;
        }

        public void Compose(IDocumentContainer container)
        {
            container.Page(page =>
            {
                page.Margin(20);
                page.Header().Element(ComposeHeader);
                page.Content().Element(ComposeContent);
            });
        }

        /// <summary>
        /// Renders and opens the PDF. Exceptions, including layout failures and a null tow, are
        /// caught and returned as (false, message) so the caller decides how to report them.
        /// </summary>
        public (bool success, string? error) GenerateReport()
        {
            try
            {
                this.GeneratePdfAndShow();
                return (true, null);
            }
            catch (Exception ex)
            {
                return (false, ex.Message);
            }
        }

        /// <summary>
        /// Raises the number of layout iterations QuestPDF allows before it gives up with a layout
        /// exception.
        /// </summary>
        public DocumentMetadata GetMetadata() => new() 
        {
            DocumentLayoutExceptionThreshold = 5000
        };

        private void ComposeContent(IContainer container)
        {
            // Running sum of every charge row printed. For example, a 150.00 tow fee, 3 days of
            // storage at 25.00 (75.00) and a 10.00 invoice fee give 235.00.
            var total = 0m;
            container.PaddingTop(40).Table(table =>
            {
                // Seven fixed columns totalling 530 points. Every row below fills exactly seven
                // columns so the cells stay aligned.
                table.ColumnsDefinition(columns =>
                {
                    columns.ConstantColumn(50);
                    columns.ConstantColumn(40);
                    columns.ConstantColumn(80);
                    columns.ConstantColumn(100);
                    columns.ConstantColumn(60);
                    columns.ConstantColumn(130);
                    columns.ConstantColumn(70);
                });

                table.Header(head =>
                {
                    head.Cell().Text("Invoice").Underline().FontSize(11).Bold();
                    head.Cell().Text("Year").Underline().FontSize(11).Bold();
                    head.Cell().Text("Make").Underline().FontSize(11).Bold();
                    head.Cell().Text("Model").Underline().FontSize(11).Bold();
                    // Plate spans two columns so that the six header cells cover all seven
                    // columns.
                    head.Cell().ColumnSpan(2).Text("Plate").Underline().FontSize(11).Bold();
                    head.Cell().AlignRight().Text("Cost").Underline().FontSize(11).Bold();
                });

                // The null-forgiving operator assumes the constructor received a tow. A null tow
                // throws here, and GenerateReport reports it.
                table.Cell().Text(_tow!.IccInvoiceNumber);
                table.Cell().Text(_tow.VehicleYear);
                table.Cell().Text(_tow.VehicleMake);
                table.Cell().Text(_tow.VehicleModel);

                table.Cell().ColumnSpan(2).PaddingBottom(10).Text(_tow.License);

                // A missing tow fee prints and counts as zero. Amounts use the current culture's
                // currency format.
                table.Cell().AlignRight().PaddingBottom(10).Text((_tow.TowFee ?? 0).ToString("c"));

                total += _tow.TowFee ?? 0;
                // Each optional charge prints only when it is positive, as a six-column
                // right-aligned label followed by the amount in the last column.
                if (_tow.CalculatedStorageFee > 0)
                {
                    table.Cell().ColumnSpan(6).AlignRight().Text($"Storage: {_tow.CalculatedDaysOfStorage} days @ {_tow.StorageRate.Value.ToString("c")} per day:");
                    table.Cell().AlignRight().Text($"{_tow.CalculatedStorageFee.ToString("c")}");

                    total += _tow.CalculatedStorageFee;
                }

                if (_tow.Oxcart != null && _tow.Oxcart > 0)
                {
                    table.Cell().ColumnSpan(6).AlignRight().Text($"Oxcart Fee (Village of Palatine):");
                    table.Cell().AlignRight().Text($"{_tow.Oxcart.Value:c}");
                    total += _tow.Oxcart ?? 0;
                }

                if (_tow.InvoiceFee != null && _tow.InvoiceFee > 0)
                {
                    table.Cell().ColumnSpan(6).AlignRight().Text($"Invoice Fee:");
                    table.Cell().AlignRight().Text($"{_tow.InvoiceFee.Value:c}");
                    total += _tow.InvoiceFee ?? 0;
                }

                table.Cell().ColumnSpan(6).AlignRight().Text($"Total:").Bold();
                table.Cell().AlignRight().Text($"{total.ToString("c")}").Bold();

                table.Cell().ColumnSpan(7).PaddingTop(40).Text("The undersigned agrees to pay the total charge listed above:").FontSize(13);

                // The five-column rule leaves two empty cells, so the seven-column caption that
                // follows cannot fit there and wraps to the next row beneath the line.
                table.Cell().ColumnSpan(5).PaddingTop(40).LineHorizontal(1);
                table.Cell().ColumnSpan(7).Text("Printed Name and Title");

                table.Cell().ColumnSpan(5).PaddingTop(40).LineHorizontal(1);
                table.Cell().ColumnSpan(7).Text($"Signature");
            });
        }

        private void ComposeHeader(IContainer container)
        {
            container.Row(row =>
            {
                row.RelativeItem().Column(col =>
                {
                    col.Item().AlignCenter().Text($"SUMMIT TOWING").FontSize(14).Bold();
                    col.Item().AlignCenter().Text($"100 MAIN ST").FontSize(12).Bold();
                    col.Item().AlignCenter().Text($"ANYTOWN, IL 60000").FontSize(12).Bold();
                    col.Item().AlignCenter().Text($"(555) 555-0100").FontSize(12).Bold();
                    col.Item().AlignCenter().Text($"dispatch@towing.example").FontSize(12).Bold();
                    col.Item().AlignCenter().PaddingTop(30).Text($"Bill Back Authorization").FontSize(14).Underline();
                    // Long date in the current culture, taken when the page renders rather than
                    // from the tow.
                    col.Item().Text(DateTime.Today.ToString("D"));

                    col.Item().PaddingTop(20).Text($"As an authorized agent of {_tow!.Account.PropertyName}, I hereby request Summit Towing to bill the towing charges for the following vehicle(s) to the property.");
                });

            });
        }
    }
}
