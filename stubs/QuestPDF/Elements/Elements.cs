// Stand-in for the QuestPDF package (not served here): the element tree that the fluent calls build.
// Every lambda is run at once (as the reports expect: IccInvoice composes one page per tow from a field it
// changes in a loop), so the tree holds the composed content; QuestPDF.Drawing lays it out afterwards.

using QuestPDF.Helpers;
using QuestPDF.Infrastructure;

namespace QuestPDF.Elements
{
    internal abstract class Element
    {
    }

    /// <summary>A slot for one element.</summary>
    internal class Container : Element, IContainer
    {
        public Element Child { get; set; }

        public T Set<T>(T element) where T : Element
        {
            Child = element;
            return element;
        }
    }

    internal sealed class TableCell : Container, ITableCellContainer
    {
        public int? Row { get; set; }
        public int? Column { get; set; }
        public int ColumnSpan { get; set; } = 1;
    }

    internal enum HorizontalAlignment { Left, Center, Right }

    internal enum VerticalAlignment { Top, Middle, Bottom }

    /// <summary>One decoration (padding, background, border, alignment, size, style...) around its inner container.</summary>
    internal sealed class Decorator : Element
    {
        public float PaddingLeft { get; set; }
        public float PaddingTop { get; set; }
        public float PaddingRight { get; set; }
        public float PaddingBottom { get; set; }
        public string Background { get; set; }
        public float BorderLeft { get; set; }
        public float BorderTop { get; set; }
        public float BorderRight { get; set; }
        public float BorderBottom { get; set; }
        public HorizontalAlignment? Horizontal { get; set; }
        public VerticalAlignment? Vertical { get; set; }
        public float? Height { get; set; }
        public float? Width { get; set; }
        public bool ShowOnce { get; set; }
        public bool ShowEntire { get; set; }
        public Func<TextStyle, TextStyle> Style { get; set; }
        public Container Inner { get; } = new Container();
    }

    internal enum SpanKind { Text, PageNumber, TotalPages }

    internal sealed class TextSpan
    {
        public SpanKind Kind { get; set; }
        public string Text { get; set; }
        public TextStyle Style { get; set; } = TextStyle.Default;
    }

    internal sealed class TextElement : Element
    {
        public List<TextSpan> Spans { get; } = new List<TextSpan>();
    }

    internal sealed class RowItem
    {
        public bool IsConstant { get; set; }
        public float Size { get; set; }
        public Container Content { get; } = new Container();
    }

    internal sealed class RowElement : Element
    {
        public List<RowItem> Items { get; } = new List<RowItem>();
    }

    /// <summary>Items one under another (Column and Stack).</summary>
    internal sealed class ColumnElement : Element
    {
        public List<Container> Items { get; } = new List<Container>();
    }

    internal sealed class DecorationElement : Element
    {
        public Container Header { get; } = new Container();
        public Container Content { get; } = new Container();
    }

    internal sealed class LayersElement : Element
    {
        public List<Container> Layers { get; } = new List<Container>();
        public Container Primary { get; } = new Container();
    }

    internal sealed class TableColumn
    {
        public bool IsConstant { get; set; }
        public float Size { get; set; }
    }

    internal sealed class TableElement : Element
    {
        public List<TableColumn> Columns { get; } = new List<TableColumn>();
        public List<TableCell> HeaderCells { get; } = new List<TableCell>();
        public List<TableCell> Cells { get; } = new List<TableCell>();
    }

    /// <summary>A grid of 12 equal columns; each item takes a number of them, and a new line starts when an item no longer fits.</summary>
    internal sealed class GridElement : Element
    {
        public const int ColumnCount = 12;
        public List<TableCell> Items { get; } = new List<TableCell>();
    }

    internal sealed class ImageElement : Element
    {
        public string Path { get; set; }
    }

    internal sealed class LineElement : Element
    {
        public float Thickness { get; set; }
    }

    internal sealed class PageModel
    {
        public PageSize Size { get; set; } = PageSizes.Letter;
        public float Margin { get; set; }
        public Func<TextStyle, TextStyle> DefaultTextStyle { get; set; }
        public Container Header { get; } = new Container();
        public Container Content { get; } = new Container();
        public Container Footer { get; } = new Container();
    }

    internal sealed class DocumentModel : IDocumentContainer
    {
        public List<PageModel> Pages { get; } = new List<PageModel>();
    }
}
