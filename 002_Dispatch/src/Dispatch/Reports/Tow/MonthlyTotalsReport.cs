/*
 * Builds a table of per-row tow counts split into Light, Medium and Heavy with a row total, adds a
 * bold closing row that sums each column across all rows, and writes the result as an XPS file. A
 * caller constructs the report with a title, a centered heading line and the rows, then calls
 * Generate. During generation QuestPDF calls GetMetadata and Compose. Compose lays out the page
 * and passes the page body to ComposeContent, which reads the stored list once for the rows and
 * again for each column sum.
 */
using Common.DTOs.Tow;
using Dispatch.Models.Tow;
using Dispatch.Reports.Components;
using QuestPDF.Fluent;
using QuestPDF.Infrastructure;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Dispatch.Reports.Tow
{
    public class MonthlyTotalsReport : IDocument
    {
        private readonly string _header;
        /// <summary>
        /// This text labels only the first column. The cells under it always show DriverName,
        /// whatever label is passed.
        /// </summary>
        private readonly string _nameHeader;
        private readonly string _reportTitle;
        private readonly List<TowTotalModel> _towTotals = [];

        /// <summary>
        /// When nameHeader is omitted it defaults to "Driver". The list reference is stored as
        /// given, so any change made to it before Generate runs appears in the output.
        /// </summary>
        public MonthlyTotalsReport(string reportTitle, string header, List<TowTotalModel> towTotals, string nameHeader = "Driver")
        {
            _header = header;
            _nameHeader = nameHeader;
            _reportTitle = reportTitle;
            _towTotals = towTotals;
        }

        public void Compose(IDocumentContainer container)
        {
            container.Page(page =>
            {
                page.Margin(20);
                // ShowOnce limits the title header to the first page. The footer has no such call,
                // so it appears on every page.
                page.Header().ShowOnce().Component(new PageHeader(_reportTitle));
                page.Content().Element(ComposeContent);
                page.Footer().Component(new PageFooter());
            });
        }

        /// <summary>
        /// Any exception raised during generation, including one from Compose, is caught here and
        /// returned as a message instead of being thrown. On success the error is null.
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
                // With no inner exception the null-conditional yields null, which concatenates as
                // empty, so the message ends in a bare ": ".
                string msg = ex.Message + ": " + ex.InnerException?.Message;
                return (false, msg);
            }
        }

        /// <summary>
        /// DocumentLayoutExceptionThreshold sets how many pages QuestPDF may produce before it
        /// treats the layout as failing, here 5000.
        /// </summary>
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
                // The table is 360 points wide (160 for the name plus four 50-point count columns)
                // and is shifted 80 points right.
                column.Item().PaddingLeft(80).PaddingTop(10).Table(table =>
                {
                    table.ColumnsDefinition(cols =>
                    {
                        cols.ConstantColumn(160);
                        cols.ConstantColumn(50);
                        cols.ConstantColumn(50);
                        cols.ConstantColumn(50);
                        cols.ConstantColumn(50);
                    });

                    // QuestPDF repeats a table's header row at the top of each page the table
                    // spans.
                    table.Header(header =>
                    {
                        header.Cell().Text(_nameHeader);
                        header.Cell().AlignRight().Text("Light");
                        header.Cell().AlignRight().Text("Medium");
                        header.Cell().AlignRight().Text("Heavy");
                        header.Cell().AlignRight().Text("Total").SemiBold();
                    });

                    foreach (var item in _towTotals)
                    {
                        table.Cell().Text(item.DriverName);
                        table.Cell().AlignRight().Text(item.Light);
                        table.Cell().AlignRight().Text(item.Medium);
                        table.Cell().AlignRight().Text(item.Heavy);
                        table.Cell().AlignRight().Text(item.Total).SemiBold();

                    }
                    // The "Totals" label sits in the name column. Each sum covers every row, so
                    // two rows with Light 3 and 5 give 8. An empty list produces the header, no
                    // body rows and a totals row of zeros.
                    table.Cell().AlignRight().Text("Totals").SemiBold();
                    table.Cell().AlignRight().Text(_towTotals.Sum(t => t.Light)).SemiBold();
                    table.Cell().AlignRight().Text(_towTotals.Sum(t => t.Medium)).SemiBold();
                    table.Cell().AlignRight().Text(_towTotals.Sum(t => t.Heavy)).SemiBold();
                    table.Cell().AlignRight().Text(_towTotals.Sum(t => t.Total)).SemiBold();
                });
            });
        }
    }
}
