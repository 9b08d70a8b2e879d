// Stand-in for the QuestPDF package (not served here): page sizes in points, written from the callers
// (page.Size(PageSizes.Letter.Landscape())).

namespace QuestPDF.Helpers
{
    /// <summary>A page size in points (1/72 inch).</summary>
    public class PageSize
    {
        public PageSize(float width, float height)
        {
            Width = width;
            Height = height;
        }

        public float Width { get; }
        public float Height { get; }

        /// <summary>The same size with the long side across.</summary>
        public PageSize Landscape() => new PageSize(Math.Max(Width, Height), Math.Min(Width, Height));
    }

    public static class PageSizes
    {
        public static PageSize Letter => new PageSize(612, 792);
    }
}
