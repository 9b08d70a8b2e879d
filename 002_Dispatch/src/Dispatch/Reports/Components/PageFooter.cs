/*
 * Footer component that prints a centered "Page N of M" line; QuestPDF fills in the current page
 * number and the total page count while rendering.
 */
using QuestPDF.Fluent;
using QuestPDF.Helpers;
using QuestPDF.Infrastructure;

namespace Dispatch.Reports.Components
{
    public class PageFooter : IComponent
    {
        public void Compose(IContainer container)
        {
            container.Row(row =>
            {
                row.RelativeColumn(1).AlignCenter().Text(text =>
                {
                    text.Span("Page ");
                    text.CurrentPageNumber();
                    text.Span(" of ");
                    text.TotalPages();
                });
            });
        }
    }
}
