/*
 * Builds a PDF listing an account's parking rules. Each rule gets a row with its description and
 * either a "24 Hours" label or its start and end times, then an italic notes line spanning the
 * full width. Compose sets the page margin, the shared header and footer components, and hands the
 * body to ComposeContent. GenerateReport renders the PDF and turns any exception into a failure
 * tuple.
 */
using Dispatch.Models;
using Dispatch.Reports.Components;
using QuestPDF.Fluent;
using QuestPDF.Helpers;
using QuestPDF.Infrastructure;

namespace Dispatch.Reports.Account.Rules
{
    public class RulesListReport : IDocument
    {
        private readonly string _accountName;
        private readonly List<ParkingRuleModel> _rules;

        public RulesListReport(string accountName, List<ParkingRuleModel> rules)
        {
            _accountName = accountName;
            _rules = rules;
        }

        public void Compose(IDocumentContainer container)
        {
            container
                .Page(page =>
                {
                    page.Margin(20);
                    // ShowOnce prints the header on the first page only, while the footer below
                    // repeats on every page.
                    page.Header().ShowOnce().Component(new PageHeader("Rules for " + _accountName));
                    page.Content().Element(ComposeContent);
                    page.Footer().Component(new PageFooter());
                });
        }

        /// <summary>
        /// Renders the document with QuestPDF's GeneratePdfAndShow and opens it. Instead of
        /// throwing, it returns (false, message) so the caller can report the error.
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
        /// Returns default metadata, so QuestPDF's standard layout limits apply here, unlike the
        /// do-not-tow and extended-stay reports, which raise the threshold.
        /// </summary>
        public DocumentMetadata GetMetadata()
        {
            return new();
        }

        private void ComposeContent(IContainer container)
        {
            container
                .Table(table =>
                {
                    table.ColumnsDefinition(col =>
                    {
                        // The description column is fixed at 320 points, and the two time columns
                        // split the remaining width equally.
                        col.ConstantColumn(320);
                        col.RelativeColumn(1);
                        col.RelativeColumn(1);
                    });

                    table.Header(header =>
                    {
                        header.Cell().AlignCenter().Text("Parking Rule");
                        header.Cell().AlignCenter().Text("Start");
                        header.Cell().AlignCenter().Text("End");
                    });

                    int x = 0;
                    foreach (var rule in _rules)
                    {
                        // Shading alternates by rule index: rules 0, 2, 4 have no fill and rules
                        // 1, 3, 5 get light grey. The notes row reuses the same color so both
                        // lines read as one band.
                        string backColor = x % 2 == 0 ? Colors.Transparent : Colors.Grey.Lighten3;

                        table.Cell().Background(backColor).Text(rule.RuleDescription);

                        // Each rule must fill exactly three cells before its notes row. A 24-hour
                        // rule therefore puts its label under Start and an empty cell under End.
                        if (rule.Is24Hours)
                        {
                            table.Cell().Background(backColor).AlignCenter().Text("24 Hours");
                            table.Cell().Background(backColor).Text(string.Empty);
                        }
                        else
                        {
                            // A missing time prints blank. A present time uses a 12-hour clock, so
                            // 14:30 prints as 02:30 PM.
                            table.Cell().Background(backColor).AlignCenter().Text(rule.StartTime.HasValue ? rule.StartTime.Value.ToString("hh:mm tt") : string.Empty);
                            table.Cell().Background(backColor).AlignCenter().Text(rule.EndTime.HasValue ? rule.EndTime.Value.ToString("hh:mm tt") : string.Empty);
                        }

                        // Spans all three columns so the notes sit under the whole rule and the
                        // next rule starts at the first column again.
                        table.Cell().ColumnSpan(3).Row(row =>
                        {
                            row.RelativeItem().PaddingLeft(5).PaddingBottom(5).Background(backColor).Text(rule.Notes).FontSize(10).Italic();
                        });
                        x++;
                    }
                });
        }
    }
}
