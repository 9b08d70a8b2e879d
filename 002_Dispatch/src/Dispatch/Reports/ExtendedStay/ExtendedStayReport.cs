/*
 * Builds a PDF of visitor stays for one property and date. Each stay is identified either by pass
 * number and color or by plate, make and model, as chosen by the pass-only flag. The same flag
 * fixes both the column layout and the cells written per row. ComposeContent walks the stays in
 * the given order and draws a divider line whenever the pass or plate changes, so input should
 * arrive grouped by that key. Stays at their limit are shaded, and towed ones are marked.
 */
using Common.DTOs.ExtendedStay;
using Dispatch.Reports.Components;
using QuestPDF.Fluent;
using QuestPDF.Helpers;
using QuestPDF.Infrastructure;

namespace Dispatch.Reports.ExtendedStay
{
    public class ExtendedStayReport : IDocument
    {
        /// <summary>
        /// Already-formatted date text, shown as-is in the page title.
        /// </summary>
        private readonly string _date;
        private readonly List<ExtendedStayDto> _extendedStays;
        private readonly bool _isPassOnly;
        private readonly bool _isSameDay;
        private readonly string _propertyName;

        public ExtendedStayReport(string propertyName, List<ExtendedStayDto> extendedStays, string date, bool isPassOnly, bool isSameDay)
        {
            _propertyName = propertyName;
            _extendedStays = extendedStays;
            _date = date;
            _isPassOnly = isPassOnly;
            _isSameDay = isSameDay;
        }

        public void Compose(IDocumentContainer container)
        {
            container
                .Page(page =>
                {
                    page.DefaultTextStyle(t => t.FontSize(10));
                    page.Margin(20);
                    // The same-day flag picks the word in the title: true gives "MORNING", false
                    // gives "NIGHT".
                    page.Header().ShowOnce().Component(new PageHeader($"{_propertyName} VISITOR LIST FOR {(_isSameDay ? "MORNING" : "NIGHT")} OF {_date}"));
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
            return new()
            {
                DocumentLayoutExceptionThreshold = 5000
            };
        }

        private void ComposeContent(IContainer container)
        {
            container
                .PaddingTop(20)
                .Table(table =>
                {
                    table.ColumnsDefinition(col =>
                    {
                        // The pass-only layout has five 50-point columns: date, pass, color, night
                        // count and towed. The plate layout adds one column for date, plate, make,
                        // model, night count and towed. Each data row must write exactly that many
                        // cells.
                        if (_isPassOnly)
                        {
                            col.ConstantColumn(50);
                            col.ConstantColumn(50);
                            col.ConstantColumn(50);
                            col.ConstantColumn(50);
                            col.ConstantColumn(50);
                        }
                        else
                        {
                            col.ConstantColumn(50);
                            col.ConstantColumn(50);
                            col.ConstantColumn(70);
                            col.ConstantColumn(80);
                            col.ConstantColumn(50);
                            col.ConstantColumn(50);
                        }
                    });

                    table.Header(head =>
                    {
                        head.Cell().AlignCenter().Text("Date");
                        if (_isPassOnly)
                        {
                            head.Cell().AlignCenter().Text("Pass No");
                            head.Cell().Text("Color");
                        }
                        else
                        {
                            head.Cell().AlignCenter().Text("Plate");
                            head.Cell().Text("Make");
                            head.Cell().Text("Model");
                        }
                    });

                    // Holds the key of the previous stay. A divider is drawn only when the key
                    // changes, so passes A, A, B yield a divider, two A rows, a divider, then one
                    // B row. Unsorted input would split a key into several groups.
                    string plateOrPass = string.Empty;
                    foreach (var extendedStay in _extendedStays)
                    {
                        if (_isPassOnly)
                        {
                            if (extendedStay.PassNumber != plateOrPass)
                            {
                                plateOrPass = extendedStay.PassNumber!;
                                // One line cell per column (five here, six in the plate branch)
                                // makes the divider a complete table row, so following cells stay
                                // aligned.
                                table.Cell().LineHorizontal(1);
                                table.Cell().LineHorizontal(1);
                                table.Cell().LineHorizontal(1);
                                table.Cell().LineHorizontal(1);
                                table.Cell().LineHorizontal(1);
                            }
                        }
                        else
                        {
                            if (extendedStay.VehiclePlate != plateOrPass)
                            {
                                plateOrPass = extendedStay.VehiclePlate!;
                                table.Cell().LineHorizontal(1);
                                table.Cell().LineHorizontal(1);
                                table.Cell().LineHorizontal(1);
                                table.Cell().LineHorizontal(1);
                                table.Cell().LineHorizontal(1);
                                table.Cell().LineHorizontal(1);
                            }
                        }

                        // Stays not at their limit keep a transparent fill. Limit stays are yellow
                        // or orange depending on the DTO's Odd flag, which keeps neighbouring
                        // highlighted groups distinguishable.
                        var backColor = Colors.Transparent;
                        if (extendedStay.IsAtLimit)
                        {
                            backColor = extendedStay.Odd ? Colors.Yellow.Lighten4 : Colors.Orange.Lighten5;
                        }

                        table.Cell().AlignCenter().Background(backColor).Text(extendedStay.UsedDate.ToString("MM/dd"));
                        if (_isPassOnly)
                        {
                            table.Cell().AlignCenter().Background(backColor).Text(extendedStay.PassNumber);
                            table.Cell().Background(backColor).Text(extendedStay.PassColor);
                        }
                        else
                        {
                            table.Cell().AlignCenter().Background(backColor).Text(extendedStay.VehiclePlate);
                            table.Cell().Background(backColor).Text(extendedStay.VehicleMake);
                            table.Cell().Background(backColor).Text(extendedStay.VehicleModel);
                        }
                        // The last two cells are common to both layouts and complete the row:
                        // night count and, for towed stays, the word "Towed".
                        table.Cell().Background(backColor).Text(extendedStay.NightCount);
                        table.Cell().Background(backColor).Text(extendedStay.Towed ? "Towed" : string.Empty);
                    }
                });
        }
    }
}
