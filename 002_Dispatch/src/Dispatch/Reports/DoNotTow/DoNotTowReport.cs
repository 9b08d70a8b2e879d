/*
 * Builds a PDF of an account's do-not-tow vehicles as a five-column table of plate, make, model,
 * start date and end date, with alternating row shading. Compose wires the shared header, with a
 * title built from the account name, and the page-numbered footer around ComposeContent.
 * GenerateReport renders and opens the file, returning an error message instead of throwing.
 * GetMetadata raises QuestPDF's page limit so long lists can still lay out.
 */
using Dispatch.Models;
using Dispatch.Reports.Components;
using QuestPDF.Fluent;
using QuestPDF.Helpers;
using QuestPDF.Infrastructure;

namespace Dispatch.Reports.DoNotTow
{
    public class DoNotTowReport : IDocument
    {
        private readonly string _accountName;
        private readonly List<DoNotTowModel> _doNotTows;

        public DoNotTowReport(string accountName, List<DoNotTowModel> doNotTows)
        {
            _accountName = accountName;
            _doNotTows = doNotTows;
        }

        public void Compose(IDocumentContainer container)
        {
            container
                .Page(page =>
                {
                    page.Margin(20);
                    page.Header().ShowOnce().Component(new PageHeader(_accountName + " DO NOT TOW LIST"));
                    page.Content().Element(ComposeContent);
                    page.Footer().Component(new PageFooter());
                });
        }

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

        public DocumentMetadata GetMetadata()
        {
            // Raises the page count QuestPDF allows before it stops layout with an exception, so a
            // very long list can still render.
            return new()
            {
                DocumentLayoutExceptionThreshold = 5000
            };
        }

        private void ComposeContent(IContainer container)
        {
            container
                .Table(table =>
                {
                    table.ColumnsDefinition(col =>
                    {
                        // Five fixed-width columns totalling 490 points, so the widths do not
                        // adapt to the page size.
                        col.ConstantColumn(70);
                        col.ConstantColumn(110);
                        col.ConstantColumn(110);
                        col.ConstantColumn(100);
                        col.ConstantColumn(100);
                    });

                    table.Header(header =>
                    {
                        header.Cell().Background(Colors.Grey.Lighten2).Text("Plate");
                        header.Cell().Background(Colors.Grey.Lighten2).Text("Make");
                        header.Cell().Background(Colors.Grey.Lighten2).Text("Model");
                        header.Cell().Background(Colors.Grey.Lighten2).Text("Start Date");
                        header.Cell().Background(Colors.Grey.Lighten2).Text("End Date");
                    });

                    int x = 0;
                    foreach (var dnt in _doNotTows)
                    {
                        // The post-increment tests the index before advancing it. The first
                        // vehicle is checked at 0 and gets white, the second at 1 gets light grey,
                        // and so on.
                        var backColor = x++ % 2 == 0 ? Colors.White : Colors.Grey.Lighten3;

                        table.Cell().Background(backColor).Text(dnt.License);
                        table.Cell().Background(backColor).Text(dnt.VehicleMake);
                        table.Cell().Background(backColor).Text(dnt.VehicleModel);
                        // Missing dates print blank; present ones use a two-digit year, e.g.
                        // "03/07/24".
                        table.Cell().Background(backColor).Text(dnt.StartDate.HasValue ? dnt.StartDate.Value.ToString("MM/dd/yy") : string.Empty);
                        table.Cell().Background(backColor).Text(dnt.EndDate.HasValue ? dnt.EndDate.Value.ToString("MM/dd/yy") : string.Empty);
                    }
                });
        }
    }
}
