/*
 * Header component that draws a light blue band across the full page width. The band is split into
 * three equal columns: a fixed company name on the left, the title passed to the constructor in
 * the center, and the local date and time at composition on the right.
 */
using QuestPDF.Fluent;
using QuestPDF.Helpers;
using QuestPDF.Infrastructure;

namespace Dispatch.Reports.Components
{
    public class PageHeader : IComponent
    {
        private string _page_title;

        public PageHeader(string pageTitle)
        {
            _page_title = pageTitle;
        }

        public void Compose(IContainer container)
        {
            container
                .Background(Colors.LightBlue.Lighten5)
                .ExtendHorizontal()
                .Row(row =>
                {
                    row.RelativeColumn(1).PaddingLeft(10).Text("Example Towing Services");
                    row.RelativeColumn(1).AlignCenter().Text(_page_title).FontSize(11);
                    row.RelativeColumn(1).AlignRight().AlignMiddle().PaddingRight(10).Text(DateTime.Now.ToString("MM-dd-yyyy hh:mm tt")).Style(TextStyle.Default.Size(10));
                });
        }
    }
}
