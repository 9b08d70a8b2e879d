/*
 * Prints a landscape table of tows with invoice, time, account, vehicle details, plate, a paid
 * mark and driver. Under the table it adds a summary of total vehicles and how many had
 * DriverNoPay false or true, and writes everything as a PDF. The caller passes a title, a heading
 * line and the list, then calls Generate, which runs Compose and ComposeContent through QuestPDF.
 * The same DriverNoPay flag drives both the per-row paid mark and the summary counts, so the two
 * always agree.
 */
using Common.DTOs.Tow;
using Dispatch.Reports.Components;
using QuestPDF.Fluent;
using QuestPDF.Helpers;
using QuestPDF.Infrastructure;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Dispatch.Reports.Tow
{
    public class ReleasedNoChargeReport : IDocument
    {
        /// <summary>
        /// This list is stored as passed and read four times: once for the rows and three times for
        /// the summary counts.
        /// </summary>
        private readonly List<TowListDto> _tows;
        private readonly string _header;
        private readonly string _reportTitle;

        public ReleasedNoChargeReport(string reportTitle, string header, List<TowListDto> tows)
        {
            _tows = tows;
            _reportTitle = reportTitle;
            _header = header;
        }

        public void Compose(IDocumentContainer container)
        {
            container.Page(page =>
            {
                // Every cell uses 10-point text unless it sets its own size. The summary lines
                // override this with 11.
                page.DefaultTextStyle(x => x.FontSize(10));
                // Landscape Letter leaves enough room for the table. Its ten columns sum to 680
                // points, which fits the width left after the 20-point margins and 10-point left
                // padding.
                page.Size(PageSizes.Letter.Landscape());
                page.Margin(20);
                page.Header().ShowOnce().Component(new PageHeader(_reportTitle));
                page.Content().Element(ComposeContent);
                page.Footer().Component(new PageFooter());
            });
        }

        /// <summary>
        /// Compose runs inside GeneratePdf, so a failure while building rows is caught here and
        /// returned as the error string.
        /// </summary>
        public (bool success, string error) Generate(string savePath)
        {
            try
            {
                this.GeneratePdf(savePath);
                return (true, null);
            }
            catch (Exception ex)
            {
                string msg = ex.Message + ": " + ex.InnerException?.Message;
                return (false, msg);
            }
        }

        public DocumentMetadata GetMetadata()
        {
            return new DocumentMetadata
            {
                DocumentLayoutExceptionThreshold = 5000
            };
        }

        private void ComposeContent(IContainer container)
        {
            container.PaddingLeft(10).PaddingTop(20).Column(column =>
            {
                column.Item().AlignCenter().Text(_header).FontSize(12).SemiBold();

                // The widths must match the ten header cells and the ten cells added per tow.
                // Cells fill the table left to right, so a mismatch would shift every later value
                // into the wrong column.
                column.Item().PaddingTop(10).Table(table =>
                {
                    table.ColumnsDefinition(cols =>
                    {
                        cols.ConstantColumn(35);
                        cols.ConstantColumn(70);
                        cols.ConstantColumn(160);
                        cols.ConstantColumn(30);
                        cols.ConstantColumn(80);
                        cols.ConstantColumn(80);
                        cols.ConstantColumn(50);
                        cols.ConstantColumn(50);
                        cols.ConstantColumn(25);
                        cols.ConstantColumn(100);
                    });

                    table.Header(header =>
                    {
                        header.Cell().Text("Invoice");
                        header.Cell().Text("Date");
                        header.Cell().Text("Account");
                        header.Cell().Text("Year");
                        header.Cell().Text("Make");
                        header.Cell().Text("Model");
                        header.Cell().Text("Color");
                        header.Cell().Text("Plate");
                        header.Cell().AlignCenter().Text("Paid");
                        header.Cell().Text("Driver");
                    });

                    foreach (var tow in _tows)
                    {
                        table.Cell().Text(tow.IccInvoiceNumber);
                        // Value throws when TowedDateTime is null, and that exception ends
                        // generation and comes back through Generate's error result. The format
                        // uses a 12-hour clock with an AM/PM designator.
                        table.Cell().Text(tow.TowedDateTime.Value.ToString("MM/dd/yy hh:mm tt"));
                        table.Cell().Text(tow.AccountName);
                        table.Cell().Text(tow.VehicleYear);
                        table.Cell().Text(tow.VehicleMake);
                        table.Cell().Text(tow.VehicleModel);
                        table.Cell().Text(tow.VehicleColor);
                        table.Cell().Text(tow.License);
                        // "X" marks a tow whose DriverNoPay is false. This is the same test that
                        // feeds the "Driver paid" count below.
                        table.Cell().AlignCenter().Text(tow.DriverNoPay ? string.Empty : "X");
                        table.Cell().Text(tow.DriverName);
                    }
                });

                // This two-column table holds three label and value pairs. Because cells flow left
                // to right, each pair forms one row.
                column.Item().PaddingTop(20).Table(table =>
                {
                    table.ColumnsDefinition(cols =>
                    {
                        cols.ConstantColumn(90);
                        cols.ConstantColumn(30);
                    });
                    table.Cell().Text("Total vehicles:").FontSize(11).SemiBold();
                    table.Cell().Text(_tows.Count).FontSize(11).SemiBold();
                    table.Cell().Text("Driver paid:").FontSize(11).SemiBold();
                    // DriverNoPay is a plain bool, so the paid and not-paid counts always add up
                    // to Count. For example, 10 tows with 3 flagged give 7 paid and 3 not paid.
                    table.Cell().Text(_tows.Where(t => t.DriverNoPay == false).Count()).FontSize(11).SemiBold();
                    table.Cell().Text("Driver not paid:").FontSize(11).SemiBold();
                    table.Cell().Text(_tows.Where(t => t.DriverNoPay == true).Count()).FontSize(11).SemiBold();
                });

            });
        }
    }
}
