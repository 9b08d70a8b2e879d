/*
 * Renders a list of visitor calls as a landscape Letter PDF with QuestPDF. The caller supplies the
 * calls and a title, then calls GenerateReport, which drives QuestPDF through Compose. Compose
 * builds the page frame and hands the body to ComposeContent, which fills one eight-column table
 * in list order and inserts a full-width day row whenever a call's date moves past the last one
 * shown.
 */
using Dispatch.Extensions;
using Dispatch.Models.Visitor_Call;
using Dispatch.Reports.Components;
using QuestPDF.Fluent;
using QuestPDF.Helpers;
using QuestPDF.Infrastructure;

namespace Dispatch.Reports.VisitorCalls
{
    public class VisitorList(List<CallDetailModel> calls, string title) : IDocument
    {
        private readonly List<CallDetailModel> _calls = calls;
        private string _title = title;

        public void Compose(IDocumentContainer container)
        {
            container.Page(page =>
            {
                // Landscape Letter is 792 points wide. With 20-point margins on both sides the
                // content area is 752 points, just enough for the 750 points of fixed columns
                // below.
                page.Size(PageSizes.Letter.Landscape());
                page.Margin(20);

                page.Header().ShowOnce().Component(new PageHeader(_title));

                page.Content().Element(ComposeContent);

                page.Footer().Component(new PageFooter());

                page.DefaultTextStyle(x => x.FontSize(10));
            });
        }

        /// <summary>
        /// Writes the PDF to savePath and reports the outcome instead of throwing: success returns
        /// true with a null message, and any exception returns false with its message.
        /// </summary>
        public (bool, string FailureMessage) GenerateReport(string savePath)
        {
            try
            {
                this.GeneratePdf(savePath);
                return (true, default);
            }
            catch (Exception ex)
            {
                return (false, ex.Message);
            }
        }

        public DocumentMetadata GetMetadata() => new()
        {
            DocumentLayoutExceptionThreshold = 5000
        };

        private void ComposeContent(IContainer container)
        {
            // The default DateOnly is the earliest possible date, so the first call always
            // triggers a day row.
            DateOnly currentDate = new DateOnly();

            container.Table(table =>
            {
                table.ColumnsDefinition(col =>
                {
                    // The eight widths add up to 750 points and must stay within the 752-point
                    // content width, or the table will not fit.
                    col.ConstantColumn(120); // Measured in points
                    col.ConstantColumn(170);
                    col.ConstantColumn(30);
                    col.ConstantColumn(90);
                    col.ConstantColumn(110);
                    col.ConstantColumn(110);
                    col.ConstantColumn(70);
                    col.ConstantColumn(50);
                });

                table.Header(header =>
                {
                    header.Cell().Background(Colors.Grey.Lighten3).Text("Name");
                    header.Cell().Background(Colors.Grey.Lighten3).Text("Address");
                    header.Cell().Background(Colors.Grey.Lighten3).Text("Unit");
                    header.Cell().Background(Colors.Grey.Lighten3).Text("Phone");
                    header.Cell().Background(Colors.Grey.Lighten3).Text("Make");
                    header.Cell().Background(Colors.Grey.Lighten3).Text("Model");
                    header.Cell().Background(Colors.Grey.Lighten3).Text("Plate");
                    header.Cell().Background(Colors.Grey.Lighten3).Text("Time");
                });

                foreach (var call in _calls)
                {
                    // A day row is added only when the date moves forward, so grouping holds when
                    // calls arrive sorted by ascending date. A call dated earlier than the last
                    // heading is listed under that heading.
                    if (DateOnly.FromDateTime(call.DateCalled) > currentDate)
                    {
                        table.Cell().ColumnSpan(8).Background(Colors.LightGreen.Lighten5).Text(call.DateCalled.ToString("dddd, MMMM d, yyyy"));
                        currentDate = DateOnly.FromDateTime(call.DateCalled);
                    }

                    table.Cell().Text(call.Vehicle.Resident.Name);
                    table.Cell().Text(call.Vehicle.Resident.Address.StreetAddress);
                    table.Cell().Text(call.Vehicle.Resident.Unit);
                    table.Cell().Text(call.PhoneNumber.ToPhoneNumberFormat());
                    table.Cell().Text(call.Vehicle.Make);
                    table.Cell().Text(call.Vehicle.Model);
                    table.Cell().Text(call.Vehicle.Plate);
                    table.Cell().Text(call.DateCalled.ToString("hh:mm tt"));
                }
            });
        }
    }
}
