// Stand-in for the QuestPDF package (not served here): the fluent calls on a container, written from the callers
// in 002_Dispatch (padding, background, border, alignment, size, text, row, column, stack, grid, table, decoration,
// layers, image, line, component).

using QuestPDF.Elements;
using QuestPDF.Infrastructure;

namespace QuestPDF.Fluent
{
    public static class ElementExtensions
    {
        #region Decorations

        public static IContainer Padding(this IContainer container, float value) =>
            Decorate(container, d => { d.PaddingLeft = value; d.PaddingTop = value; d.PaddingRight = value; d.PaddingBottom = value; });

        public static IContainer PaddingHorizontal(this IContainer container, float value) =>
            Decorate(container, d => { d.PaddingLeft = value; d.PaddingRight = value; });

        public static IContainer PaddingLeft(this IContainer container, float value) => Decorate(container, d => d.PaddingLeft = value);

        public static IContainer PaddingTop(this IContainer container, float value) => Decorate(container, d => d.PaddingTop = value);

        public static IContainer PaddingRight(this IContainer container, float value) => Decorate(container, d => d.PaddingRight = value);

        public static IContainer PaddingBottom(this IContainer container, float value) => Decorate(container, d => d.PaddingBottom = value);

        /// <summary>A background colour ("#RRGGBB" or "#AARRGGBB", see Colors).</summary>
        public static IContainer Background(this IContainer container, string color) => Decorate(container, d => d.Background = color);

        public static IContainer Border(this IContainer container, float value) =>
            Decorate(container, d => { d.BorderLeft = value; d.BorderTop = value; d.BorderRight = value; d.BorderBottom = value; });

        public static IContainer BorderLeft(this IContainer container, float value) => Decorate(container, d => d.BorderLeft = value);

        public static IContainer BorderRight(this IContainer container, float value) => Decorate(container, d => d.BorderRight = value);

        public static IContainer BorderBottom(this IContainer container, float value) => Decorate(container, d => d.BorderBottom = value);

        public static IContainer AlignCenter(this IContainer container) => Decorate(container, d => d.Horizontal = HorizontalAlignment.Center);

        public static IContainer AlignRight(this IContainer container) => Decorate(container, d => d.Horizontal = HorizontalAlignment.Right);

        public static IContainer AlignMiddle(this IContainer container) => Decorate(container, d => d.Vertical = VerticalAlignment.Middle);

        public static IContainer AlignBottom(this IContainer container) => Decorate(container, d => d.Vertical = VerticalAlignment.Bottom);

        /// <summary>At least <paramref name="value"/> points high (an empty container leaves that much space).</summary>
        public static IContainer Height(this IContainer container, float value) => Decorate(container, d => d.Height = value);

        public static IContainer Width(this IContainer container, float value) => Decorate(container, d => d.Width = value);

        /// <summary>Takes all the width there is (content already does here).</summary>
        public static IContainer ExtendHorizontal(this IContainer container) => Decorate(container, d => { });

        /// <summary>Takes all the space there is (content is laid out from the top here).</summary>
        public static IContainer Extend(this IContainer container) => Decorate(container, d => { });

        /// <summary>Shown on the first page only (a page header).</summary>
        public static IContainer ShowOnce(this IContainer container) => Decorate(container, d => d.ShowOnce = true);

        /// <summary>Kept on one page where it fits.</summary>
        public static IContainer ShowEntire(this IContainer container) => Decorate(container, d => d.ShowEntire = true);

        public static IContainer DefaultTextStyle(this IContainer container, Func<TextStyle, TextStyle> handler) => Decorate(container, d => d.Style = handler);

        #endregion

        #region Composition

        public static void Element(this IContainer container, Action<IContainer> handler) => handler(container);

        public static void Component(this IContainer container, IComponent component) => component.Compose(container);

        public static void Component<T>(this IContainer container) where T : IComponent, new() => new T().Compose(container);

        public static void Row(this IContainer container, Action<RowDescriptor> handler) => handler(new RowDescriptor(Slot(container).Set(new RowElement())));

        public static void Column(this IContainer container, Action<ColumnDescriptor> handler) => handler(new ColumnDescriptor(Slot(container).Set(new ColumnElement())));

        public static void Stack(this IContainer container, Action<StackDescriptor> handler) => handler(new StackDescriptor(Slot(container).Set(new ColumnElement())));

        public static void Grid(this IContainer container, Action<GridDescriptor> handler) => handler(new GridDescriptor(Slot(container).Set(new GridElement())));

        public static void Table(this IContainer container, Action<TableDescriptor> handler) => handler(new TableDescriptor(Slot(container).Set(new TableElement())));

        public static void Decoration(this IContainer container, Action<DecorationDescriptor> handler) => handler(new DecorationDescriptor(Slot(container).Set(new DecorationElement())));

        public static void Layers(this IContainer container, Action<LayersDescriptor> handler) => handler(new LayersDescriptor(Slot(container).Set(new LayersElement())));

        /// <summary>The image file at <paramref name="filePath"/>, as wide as the space (nothing is drawn when the file is missing or unreadable).</summary>
        public static void Image(this IContainer container, string filePath) => Slot(container).Set(new ImageElement { Path = filePath });

        public static void LineHorizontal(this IContainer container, float thickness) => Slot(container).Set(new LineElement { Thickness = thickness });

        #endregion

        #region Text

        public static TextSpanDescriptor Text(this IContainer container, string text) => AddText(container, text, null);

        /// <summary>The text of <paramref name="text"/> (ToString; nothing for null).</summary>
        public static TextSpanDescriptor Text(this IContainer container, object text) => AddText(container, text?.ToString(), null);

        public static TextSpanDescriptor Text(this IContainer container, object text, TextStyle style) => AddText(container, text?.ToString(), style);

        public static void Text(this IContainer container, Action<TextDescriptor> handler) => handler(new TextDescriptor(Slot(container).Set(new TextElement())));

        #endregion

        #region Table cells

        /// <summary>Puts the cell on row <paramref name="row"/> (counted from 1).</summary>
        public static ITableCellContainer Row(this ITableCellContainer cell, int row)
        {
            ((TableCell)cell).Row = row;
            return cell;
        }

        /// <summary>Puts the cell on column <paramref name="column"/> (counted from 1).</summary>
        public static ITableCellContainer Column(this ITableCellContainer cell, int column)
        {
            ((TableCell)cell).Column = column;
            return cell;
        }

        public static ITableCellContainer ColumnSpan(this ITableCellContainer cell, int columns)
        {
            ((TableCell)cell).ColumnSpan = columns;
            return cell;
        }

        #endregion

        private static Container Slot(IContainer container) => (Container)container;

        private static IContainer Decorate(IContainer container, Action<Decorator> set)
        {
            var decorator = Slot(container).Set(new Decorator());
            set(decorator);
            return decorator.Inner;
        }

        private static TextSpanDescriptor AddText(IContainer container, string text, TextStyle style)
        {
            var span = new TextSpan { Kind = SpanKind.Text, Text = text ?? string.Empty, Style = style ?? TextStyle.Default };
            Slot(container).Set(new TextElement()).Spans.Add(span);
            return new TextSpanDescriptor(span);
        }
    }
}
