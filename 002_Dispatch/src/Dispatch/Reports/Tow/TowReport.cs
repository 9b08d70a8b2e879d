/*
 * Prints a landscape list of tows showing invoice, towed time, year, make, model, plate,
 * LastSixVin under a VIN heading, and the reason for the tow, and writes it as XPS. Generate
 * drives QuestPDF, which calls Compose for the page frame and ComposeContent for the table.
 * ComposeContent shades alternate rows so long lists stay readable.
 */
using Common.DTOs.Tow;
using Dispatch.Reports.Components;
using QuestPDF.Fluent;
using QuestPDF.Helpers;
using QuestPDF.Infrastructure;
using System;
using System.Collections.Generic;

namespace Dispatch.Reports.Tow
{
    public class TowReport : IDocument
    {
        private readonly List<TowListDto> _tows;
        private readonly string _reportTitle;

        public TowReport(List<TowListDto> tows, string reportTitle)
        {
            _tows = tows;
            _reportTitle = reportTitle;
        }

        /// <summary>
        /// No default text style is set here, so the header row uses QuestPDF's default size while
        /// every data cell sets 9 points itself.
        /// </summary>
        public void Compose(IDocumentContainer container)
        {
            container.Page(page =>
            {
                page.Size(PageSizes.Letter.Landscape());
                page.Margin(20);
                page.Header().ShowOnce().Component(new PageHeader(_reportTitle));
                page.Content().Element(ComposeContent);
                page.Footer().Component(new PageFooter());
            });
        }

        /// <summary>
        /// Generation errors, including those raised while composing rows, are returned as a
        /// message instead of being thrown.
        /// </summary>
        public (bool success, string error) Generate(string savePath)
        {
            try
            {
                this.GenerateXps(savePath);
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
            container.PaddingLeft(10).PaddingTop(20).Table(table =>
            {
                // The eight widths sum to 740 points, which just fits the width left on a
                // landscape Letter page after the margins and the 10-point left padding. The wide
                // last column gives the free-text reason room to wrap.
                table.ColumnsDefinition(cols =>
                {
                    cols.ConstantColumn(45);
                    cols.ConstantColumn(90);
                    cols.ConstantColumn(35);
                    cols.ConstantColumn(120);
                    cols.ConstantColumn(90);
                    cols.ConstantColumn(60);
                    cols.ConstantColumn(50);
                    cols.ConstantColumn(250);
                });
                table.Header(head =>
                {
                    head.Cell().Text("Invoice");
                    head.Cell().Text("Towed");
                    head.Cell().Text("Year");
                    head.Cell().Text("Make");
                    head.Cell().Text("Model");
                    head.Cell().Text("Plate");
                    head.Cell().Text("VIN");
                    head.Cell().Text("Reason For Tow");

                });
                // Counts the rows written so far and drives the alternating background.
                var line = 0 ;
                foreach (var tow in _tows)
                {
                    var rowcolor = line % 2 == 0 ? Colors.Transparent : Colors.Grey.Lighten3;
                    table.Cell().Background(rowcolor).Text(tow.IccInvoiceNumber).FontSize(9);
                    // GetValueOrDefault prints a missing time as the default DateTime instead of
                    // throwing. The format uses a 24-hour clock.
                    table.Cell().Background(rowcolor).Text(tow.TowedDateTime.GetValueOrDefault().ToString("MM/dd/yy HH:mm")).FontSize(9);
                    table.Cell().Background(rowcolor).Text(tow.VehicleYear).FontSize(9);
                    table.Cell().Background(rowcolor).Text(tow.VehicleMake).FontSize(9);
                    table.Cell().Background(rowcolor).Text(tow.VehicleModel).FontSize(9);
                    table.Cell().Background(rowcolor).Text(tow.License).FontSize(9);
                    table.Cell().Background(rowcolor).Text(tow.LastSixVin).FontSize(9);
                    table.Cell().Background(rowcolor).Text(tow.ReasonForTow).FontSize(9);
                    line += 1;
                }
            });
        }
    }
}
