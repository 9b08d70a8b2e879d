// Stand-in for the QuestPDF package (not served here): lays the composed element tree out as a MigraDoc document
// (MigraDocCore, served), which PdfWriter renders to PDF.
//
// How the tree maps: a page set-up is a section (size, margins); a header shown once opens the section's body,
// any other header and the footer go to the section's header and footer (the margins grow to hold them); text is a
// paragraph; a row, a table and a grid are MigraDoc tables (a grid has 12 equal columns); the rows of a stack or
// column that share their column widths join one table (at the first one's indent); a table's header rows, and a
// decoration's header row that heads such a table, repeat on each page. Paddings become indents and spacing,
// backgrounds shading, borders borders, alignments paragraph and cell alignment. A layer's image lies behind the
// primary layer. MigraDoc has no table inside a table cell: there a row, table or grid is flattened to one
// paragraph per row whose cells stand at tab stops. Negative paddings count as none.

using MigraDocCore.DocumentObjectModel.MigraDoc.DocumentObjectModel.Shapes;
using PdfSharpCore.Utils;
using QuestPDF.Elements;
using VAlign = QuestPDF.Elements.VerticalAlignment;
using QuestPDF.Infrastructure;
using SixLabors.ImageSharp.PixelFormats;
using MD = MigraDocCore.DocumentObjectModel;
using MDShapes = MigraDocCore.DocumentObjectModel.Shapes;
using MDTables = MigraDocCore.DocumentObjectModel.Tables;

namespace QuestPDF.Drawing
{
    internal sealed class MigraDocLayout
    {
        #region Fields

        public const string FontName = "Arial";
        public const float DefaultFontSize = 12;
        private const float CellPadding = 1;
        private const float HeaderGap = 4;

        private static readonly object _imageSourceLock = new object();

        #endregion

        #region Document and pages

        public MD.Document Build(DocumentModel model)
        {
            var document = new MD.Document();
            var normal = document.Styles["Normal"];
            normal.Font.Name = FontName;
            normal.Font.Size = DefaultFontSize;
            normal.ParagraphFormat.SpaceBefore = 0;
            normal.ParagraphFormat.SpaceAfter = 0;

            foreach (var page in model.Pages)
                AddSection(document, page);

            if (model.Pages.Count == 0)
                document.AddSection();

            return document;
        }

        private void AddSection(MD.Document document, PageModel page)
        {
            var section = document.AddSection();
            var setup = section.PageSetup;
            // A page with no size is Letter here; QuestPDF's default page size is A4.
            var size = page.Size ?? Helpers.PageSizes.Letter;
            var margin = Math.Max(0, page.Margin);
            setup.Orientation = MD.Orientation.Portrait;
            setup.PageWidth = Pt(size.Width);
            setup.PageHeight = Pt(size.Height);
            setup.LeftMargin = Pt(margin);
            setup.RightMargin = Pt(margin);
            setup.TopMargin = Pt(margin);
            setup.BottomMargin = Pt(margin);
            setup.HeaderDistance = Pt(margin);
            setup.FooterDistance = Pt(margin);

            var width = Math.Max(size.Width - 2 * margin, 10);
            var style = TextStyle.Default.FontSize(DefaultFontSize);
            if (page.DefaultTextStyle != null)
                style = (page.DefaultTextStyle(style) ?? style).Over(style);
            var context = new Context { Style = style };

            var body = new Flow(section.Elements, true, width, true);

            var (headerDeco, header) = Unwrap(page.Header);
            if (header != null)
            {
                if (headerDeco.ShowOnce)
                {
                    RenderContent(headerDeco, header, body, context);
                }
                else
                {
                    var flow = new Flow(section.Headers.Primary.Elements, true, width, false);
                    RenderContent(headerDeco, header, flow, context);
                    Finish(flow);
                    // The margin grows by an estimated header height (see Estimate). QuestPDF
                    // measures the laid-out header, so the space left for content can differ.
                    setup.TopMargin = Pt(margin + Estimate(page.Header, width, style) + HeaderGap);
                }
            }

            Render(page.Content, body, context);

            var (footerDeco, footer) = Unwrap(page.Footer);
            if (footer != null)
            {
                var flow = new Flow(section.Footers.Primary.Elements, true, width, false);
                RenderContent(footerDeco, footer, flow, context);
                Finish(flow);
                setup.BottomMargin = Pt(margin + Estimate(page.Footer, width, style) + HeaderGap);
            }

            Finish(body);
        }

        #endregion

        #region Flow of content

        private void Render(Container container, Flow flow, Context context)
        {
            var (deco, content) = Unwrap(container);
            RenderContent(deco, content, flow, context);
        }

        private void RenderContent(Deco deco, Element content, Flow flow, Context context)
        {
            flow.Pending += deco.PaddingTop;

            var inner = context.Copy();
            inner.Style = ApplyStyles(context.Style, deco);
            inner.IndentLeft += Math.Max(0, deco.PaddingLeft);
            inner.IndentRight += Math.Max(0, deco.PaddingRight);
            if (deco.Width is float width)
                inner.IndentRight = Math.Max(inner.IndentRight, flow.Width - inner.IndentLeft - width);
            inner.Align = deco.Horizontal ?? context.Align;
            if (deco.Background != null)
                inner.Background = deco.Background;

            // A decorator's borders reach only text, an empty box, a row and a table cell, and its
            // height only an empty box, a row and a cell. Around a column, image, line,
            // decoration, layers, table or grid both are dropped here, while QuestPDF applies them
            // around any element.
            switch (content)
            {
                case null:
                    RenderEmpty(deco, flow, inner);
                    break;
                case TextElement text:
                    var paragraph = NewParagraph(flow, inner, deco);
                    if (text.Spans.Count > 0)
                        paragraph.Format.Font.Size = text.Spans.Max(s => FontSize(s.Style.Over(inner.Style)));
                    AddSpans(paragraph, text.Spans.Select(s => (s, inner.Style)));
                    break;
                case LineElement line:
                    RenderLine(line, flow, inner);
                    break;
                case ImageElement image:
                    // An image here always fills the available width and keeps its ratio, whatever
                    // height surrounds it. In QuestPDF a Height limits the space the image is
                    // fitted into.
                    RenderImage(image.Path, flow, inner, false);
                    break;
                case ColumnElement column:
                    foreach (var item in column.Items)
                        Render(item, flow, inner);
                    break;
                case DecorationElement decoration:
                    // Only a header that opens a new table repeats on later pages here. QuestPDF
                    // repeats a decoration's header on each page its content covers, whatever the
                    // header holds.
                    var before = flow.LastRow;
                    Render(decoration.Header, flow, inner);
                    // A header that became the first rows of a table is repeated with them on each page.
                    if (flow.LastRow != null && flow.LastRow.Table != before?.Table)
                    {
                        for (var i = 0; i < flow.LastRow.Table.Rows.Count; i++)
                            flow.LastRow.Table.Rows[i].HeadingFormat = true;
                    }
                    Render(decoration.Content, flow, inner);
                    break;
                case LayersElement layers:
                    foreach (var layer in layers.Layers)
                    {
                        var (layerDeco, layerContent) = Unwrap(layer);
                        // Only an image layer in the page body lies behind the rest. Any other
                        // layer here takes its own space above the primary content, whereas
                        // QuestPDF draws all layers over one area, in their order.
                        if (layerContent is ImageElement layerImage && flow.IsBody)
                            RenderImage(layerImage.Path, flow, inner, true);
                        else
                            RenderContent(layerDeco, layerContent, flow, inner);
                    }
                    Render(layers.Primary, flow, inner);
                    break;
                case RowElement row:
                    RenderRow(deco, row, flow, inner);
                    break;
                case TableElement table:
                    RenderTable(deco, table.Columns, Place(table.HeaderCells, table.Columns.Count), Place(table.Cells, table.Columns.Count), flow, inner);
                    break;
                case GridElement grid:
                    var columns = Enumerable.Range(0, GridElement.ColumnCount).Select(_ => new TableColumn { IsConstant = false, Size = 1 }).ToList();
                    RenderTable(deco, columns, new List<Placed>(), Place(grid.Items, GridElement.ColumnCount), flow, inner);
                    break;
            }

            flow.Pending += deco.PaddingBottom;
        }

        private void RenderEmpty(Deco deco, Flow flow, Context context)
        {
            var height = deco.Height ?? 0;
            if (deco.HasBorder || (ParseColor(deco.Background) != null && height > 0))
            {
                var paragraph = NewParagraph(flow, context, deco);
                paragraph.Format.Font.Size = 1;
                paragraph.Format.LineSpacingRule = MD.LineSpacingRule.Exactly;
                paragraph.Format.LineSpacing = Pt(Math.Max(height, 1));
            }
            else
            {
                flow.Pending += height;
            }
        }

        private void RenderLine(LineElement line, Flow flow, Context context)
        {
            var paragraph = NewParagraph(flow, context, null);
            paragraph.Format.Font.Size = 1;
            paragraph.Format.LineSpacingRule = MD.LineSpacingRule.Exactly;
            paragraph.Format.LineSpacing = Pt(1);
            paragraph.Format.Borders.Bottom.Width = Pt(Math.Max(line.Thickness, 0.1f));
            paragraph.Format.Borders.Bottom.Color = MD.Colors.Black;
        }

        /// <summary>An image as wide as the space; behind the rest (it takes no space) when <paramref name="behind"/>.</summary>
        private void RenderImage(string path, Flow flow, Context context, bool behind)
        {
            var source = LoadImage(path);
            // A missing or unreadable image is skipped here; QuestPDF throws when it cannot load
            // an image file.
            if (source == null)
                return;

            if (!behind)
                FlushPending(flow);

            var image = flow.Elements.AddImage(source);
            image.LockAspectRatio = true;
            image.Width = Pt(Math.Max(Available(flow, context), 1));
            if (behind)
            {
                image.WrapFormat.Style = MDShapes.WrapStyle.Through;
                image.RelativeHorizontal = MDShapes.RelativeHorizontal.Margin;
                image.RelativeVertical = MDShapes.RelativeVertical.Margin;
                image.Left = MDShapes.LeftPosition.Parse("0pt");
                image.Top = MDShapes.TopPosition.Parse("0pt");
            }
            flow.LastParagraph = null;
            flow.LastRow = null;
        }

        #endregion

        #region Rows and tables

        private void RenderRow(Deco deco, RowElement row, Flow flow, Context context)
        {
            if (row.Items.Count == 0)
                return;

            if (row.Items.Count == 1 && !deco.HasBorder && deco.Height == null)
            {
                var item = row.Items[0];
                var itemContext = context;
                if (item.IsConstant)
                {
                    itemContext = context.Copy();
                    itemContext.IndentRight = Math.Max(itemContext.IndentRight, flow.Width - itemContext.IndentLeft - item.Size);
                }
                Render(item.Content, flow, itemContext);
                return;
            }

            var widths = ComputeWidths(row.Items.Select(i => (i.IsConstant, i.Size)).ToList(), Available(flow, context));

            if (!flow.CanTable)
            {
                var x = 0f;
                var line = new List<(float X, float Width, Container Content)>();
                for (var i = 0; i < widths.Count; i++)
                {
                    line.Add((x, widths[i], row.Items[i].Content));
                    x += widths[i];
                }
                FlattenLine(line, flow, context);
                return;
            }

            // Rows of the same column widths join one table, which keeps the first row's indent.
            var key = string.Join(";", widths);
            MDTables.Table table;
            MDTables.Row tableRow;
            if (flow.LastRow != null && flow.LastRow.Key == key)
            {
                table = flow.LastRow.Table;
                tableRow = table.AddRow();
                if (flow.Pending > 0)
                    tableRow.TopPadding = Pt(flow.Pending);
                flow.Pending = 0;
            }
            else
            {
                FlushPending(flow);
                table = NewTable(flow, context, widths);
                tableRow = table.AddRow();
            }

            if (deco.Height is float height)
            {
                tableRow.Height = Pt(height);
                // A height is only a minimum here, so the row grows to fit. QuestPDF's Height
                // fixes both the least and the most an element may take.
                tableRow.HeightRule = MDTables.RowHeightRule.AtLeast;
            }

            for (var i = 0; i < widths.Count; i++)
            {
                var borders = new Borders(
                    i == 0 ? deco.BorderLeft : 0,
                    deco.BorderTop,
                    i == widths.Count - 1 ? deco.BorderRight : 0,
                    deco.BorderBottom);
                FillCell(tableRow.Cells[i], row.Items[i].Content, widths[i], context, tableRow, borders, deco.Vertical);
            }

            flow.LastParagraph = null;
            flow.LastRow = new RowRun(table, key);
        }

        private void RenderTable(Deco deco, List<TableColumn> columns, List<Placed> header, List<Placed> cells, Flow flow, Context context)
        {
            if (columns.Count == 0)
                columns = new List<TableColumn> { new TableColumn { IsConstant = false, Size = 1 } };

            var widths = ComputeWidths(columns.Select(c => (c.IsConstant, c.Size)).ToList(), Available(flow, context));

            if (!flow.CanTable)
            {
                foreach (var part in new[] { header, cells })
                {
                    foreach (var rowCells in part.Where(p => p.Owner < 0).GroupBy(p => p.Row).OrderBy(g => g.Key))
                    {
                        var line = rowCells
                            .OrderBy(p => p.Column)
                            .Select(p => (widths.Take(p.Column - 1).Sum(), widths.Skip(p.Column - 1).Take(p.Span).Sum(), (Container)p.Cell))
                            .ToList();
                        FlattenLine(line, flow, context);
                    }
                }
                return;
            }

            if (header.Count == 0 && cells.Count == 0)
                return;

            FlushPending(flow);
            var table = NewTable(flow, context, widths);
            AddTableRows(table, header, widths, context, true);
            AddTableRows(table, cells, widths, context, false);
            flow.LastParagraph = null;
            flow.LastRow = null;
        }

        private void AddTableRows(MDTables.Table table, List<Placed> cells, List<float> widths, Context context, bool heading)
        {
            if (cells.Count == 0)
                return;

            var rows = new List<MDTables.Row>();
            var rowCount = cells.Max(c => c.Row);
            for (var r = 0; r < rowCount; r++)
            {
                var row = table.AddRow();
                row.HeadingFormat = heading;
                rows.Add(row);
            }

            for (var i = 0; i < cells.Count; i++)
            {
                var placed = cells[i];
                var owner = placed.Owner < 0 ? placed : cells[placed.Owner];
                var row = rows[owner.Row - 1];
                var cell = row.Cells[owner.Column - 1];
                if (placed.Owner < 0 && placed.Span > 1)
                    cell.MergeRight = placed.Span - 1;
                var width = widths.Skip(owner.Column - 1).Take(owner.Span).Sum();
                FillCell(cell, placed.Cell, width, context, row, default, null);
            }
        }

        private MDTables.Table NewTable(Flow flow, Context context, List<float> widths)
        {
            var table = flow.Elements.AddTable();
            table.Borders.Width = 0;
            table.LeftPadding = Pt(CellPadding);
            table.RightPadding = Pt(CellPadding);
            table.TopPadding = 0;
            table.BottomPadding = 0;
            table.Rows.LeftIndent = Pt(Math.Max(0, context.IndentLeft));
            foreach (var width in widths)
                table.AddColumn(Pt(width));
            return table;
        }

        private void FillCell(MDTables.Cell cell, Container content, float width, Context context, MDTables.Row row, Borders rowBorders, VAlign? rowVertical)
        {
            var (deco, element) = Unwrap(content);

            var color = ParseColor(deco.Background ?? context.Background);
            if (color != null)
                cell.Shading.Color = color.Value;

            var cellBorders = deco.BorderInside ? default : new Borders(deco.BorderLeft, deco.BorderTop, deco.BorderRight, deco.BorderBottom);
            SetBorder(cell.Borders.Left, Math.Max(cellBorders.Left, rowBorders.Left));
            SetBorder(cell.Borders.Top, Math.Max(cellBorders.Top, rowBorders.Top));
            SetBorder(cell.Borders.Right, Math.Max(cellBorders.Right, rowBorders.Right));
            SetBorder(cell.Borders.Bottom, Math.Max(cellBorders.Bottom, rowBorders.Bottom));

            switch (deco.Vertical ?? rowVertical)
            {
                case VAlign.Middle:
                    cell.VerticalAlignment = MDTables.VerticalAlignment.Center;
                    break;
                case VAlign.Bottom:
                    cell.VerticalAlignment = MDTables.VerticalAlignment.Bottom;
                    break;
            }

            if (deco.Height is float height && (row.Height.Point < height || row.HeightRule != MDTables.RowHeightRule.AtLeast))
            {
                row.Height = Pt(Math.Max(height, (float)row.Height.Point));
                row.HeightRule = MDTables.RowHeightRule.AtLeast;
            }

            var flow = new Flow(cell.Elements, false, Math.Max(width - 2 * CellPadding, 1), false);
            var cellContext = context.Copy();
            cellContext.IndentLeft = 0;
            cellContext.IndentRight = 0;
            cellContext.Background = null;
            RenderContent(deco.WithoutBox(keepBorders: deco.BorderInside), element, flow, cellContext);
            Finish(flow);
        }

        /// <summary>One paragraph holding a row of cells: each cell's text starts at a tab stop where its cell begins
        /// (ends, for right-aligned cells; its middle, for centred ones).</summary>
        private void FlattenLine(List<(float X, float Width, Container Content)> line, Flow flow, Context context)
        {
            flow.Pending += line.Select(l => Math.Max(0, Unwrap(l.Content).Item1.PaddingTop)).DefaultIfEmpty(0).Max();
            var paragraph = NewParagraph(flow, context, null);
            paragraph.Format.Alignment = MD.ParagraphAlignment.Left;
            var first = true;

            foreach (var (x, width, content) in line.OrderBy(l => l.X))
            {
                var (deco, element) = Unwrap(content);
                var spans = new List<(TextSpan, TextStyle)>();
                // Only text survives flattening: images, lines, borders and backgrounds inside the
                // cell are dropped, and its text is not held within its column. QuestPDF lays out
                // a nested row or table in full.
                Collect(element, ApplyStyles(context.Style, deco), spans);
                if (spans.Count == 0)
                    continue;

                var align = deco.Horizontal ?? HorizontalAlignment.Left;
                var stop = align switch
                {
                    HorizontalAlignment.Right => x + width - Math.Max(0, deco.PaddingRight),
                    HorizontalAlignment.Center => x + width / 2,
                    _ => x + Math.Max(0, deco.PaddingLeft)
                };

                if (!first || align != HorizontalAlignment.Left || stop > 0.5f)
                {
                    var tabAlignment = align switch
                    {
                        HorizontalAlignment.Right => MD.TabAlignment.Right,
                        HorizontalAlignment.Center => MD.TabAlignment.Center,
                        _ => MD.TabAlignment.Left
                    };
                    paragraph.Format.TabStops.AddTabStop(Pt(stop), tabAlignment);
                    paragraph.AddTab();
                }

                first = false;
                AddSpans(paragraph, spans);
            }
        }

        /// <summary>The texts of an element in reading order, with a space between the texts of different items.</summary>
        private void Collect(Element element, TextStyle style, List<(TextSpan, TextStyle)> spans)
        {
            IEnumerable<Container> children;
            switch (element)
            {
                case TextElement text:
                    spans.AddRange(text.Spans.Select(s => (s, style)));
                    return;
                case ColumnElement column:
                    children = column.Items;
                    break;
                case DecorationElement decoration:
                    children = new[] { decoration.Header, decoration.Content };
                    break;
                case LayersElement layers:
                    children = layers.Layers.Append(layers.Primary);
                    break;
                case RowElement row:
                    children = row.Items.Select(i => i.Content);
                    break;
                case TableElement table:
                    children = Place(table.HeaderCells, table.Columns.Count).Concat(Place(table.Cells, table.Columns.Count))
                        .OrderBy(p => p.Row).ThenBy(p => p.Column).Select(p => (Container)p.Cell);
                    break;
                case GridElement grid:
                    children = grid.Items;
                    break;
                default:
                    return;
            }

            foreach (var child in children)
            {
                var (deco, inner) = Unwrap(child);
                var before = spans.Count;
                if (before > 0)
                    spans.Add((new TextSpan { Text = " " }, style));
                Collect(inner, ApplyStyles(style, deco), spans);
                if (spans.Count == before + 1)
                    spans.RemoveAt(before);
            }
        }

        #endregion

        #region Table placement

        private sealed class Placed
        {
            public TableCell Cell;
            public int Row;
            public int Column;
            public int Span;
            public int Owner = -1;
        }

        /// <summary>Places cells on a grid of <paramref name="columnCount"/> columns: a cell with a row and a column
        /// goes there; one with a row only goes to the first free place on that row; one with a column only to the
        /// first row from the current one where that place is free; any other to the first free place from the last
        /// cell on, on a new row when its span no longer fits. A cell put where another already is joins that one.</summary>
        private static List<Placed> Place(List<TableCell> cells, int columnCount)
        {
            columnCount = Math.Max(columnCount, 1);
            var placed = new List<Placed>();
            var taken = new Dictionary<(int, int), int>();
            int cursorRow = 1, cursorColumn = 1;

            bool Free(int r, int c, int span) => Enumerable.Range(c, span).All(x => !taken.ContainsKey((r, x)));

            foreach (var cell in cells)
            {
                var span = Math.Clamp(cell.ColumnSpan, 1, columnCount);
                int row, column;

                if (cell.Column is int fixedColumn)
                {
                    column = Math.Clamp(fixedColumn, 1, columnCount);
                    span = Math.Min(span, columnCount - column + 1);
                    if (cell.Row is int fixedRow)
                    {
                        row = Math.Max(fixedRow, 1);
                    }
                    else
                    {
                        row = cursorRow;
                        while (!Free(row, column, span))
                            row++;
                    }
                }
                else if (cell.Row is int fixedRow)
                {
                    row = Math.Max(fixedRow, 1);
                    column = Enumerable.Range(1, columnCount - span + 1).FirstOrDefault(c => Free(row, c, span));
                    if (column == 0)
                        column = 1;
                }
                else
                {
                    row = cursorRow;
                    column = cursorColumn;
                    while (column + span - 1 > columnCount || !Free(row, column, span))
                    {
                        column++;
                        if (column + span - 1 > columnCount)
                        {
                            row++;
                            column = 1;
                        }
                    }
                }

                var entry = new Placed { Cell = cell, Row = row, Column = column, Span = span };
                if (taken.TryGetValue((row, column), out var owner))
                {
                    entry.Owner = owner;
                }
                else
                {
                    for (var c = column; c < column + span; c++)
                        taken.TryAdd((row, c), placed.Count);
                }
                placed.Add(entry);

                cursorRow = row;
                cursorColumn = column + span;
                if (cursorColumn > columnCount)
                {
                    cursorRow++;
                    cursorColumn = 1;
                }
            }

            return placed;
        }

        #endregion

        #region Paragraphs and text

        private MD.Paragraph NewParagraph(Flow flow, Context context, Deco deco)
        {
            var paragraph = flow.Elements.AddParagraph();
            flow.LastParagraph = paragraph;
            flow.LastRow = null;

            var format = paragraph.Format;
            if (flow.Pending > 0)
                format.SpaceBefore = Pt(flow.Pending);
            flow.Pending = 0;

            var left = Math.Max(0, context.IndentLeft);
            var right = Math.Max(0, context.IndentRight);
            var room = flow.Width - 10;
            if (left > room)
                left = Math.Max(0, room);
            if (left + right > room)
                right = Math.Max(0, room - left);
            format.LeftIndent = Pt(left);
            format.RightIndent = Pt(right);

            format.Alignment = context.Align switch
            {
                HorizontalAlignment.Center => MD.ParagraphAlignment.Center,
                HorizontalAlignment.Right => MD.ParagraphAlignment.Right,
                _ => MD.ParagraphAlignment.Left
            };
            format.Font.Size = FontSize(context.Style);

            var color = ParseColor(context.Background);
            if (color != null)
                format.Shading.Color = color.Value;

            if (deco != null)
            {
                SetBorder(format.Borders.Left, deco.BorderLeft);
                SetBorder(format.Borders.Top, deco.BorderTop);
                SetBorder(format.Borders.Right, deco.BorderRight);
                SetBorder(format.Borders.Bottom, deco.BorderBottom);
            }

            return paragraph;
        }

        private static void AddSpans(MD.Paragraph paragraph, IEnumerable<(TextSpan Span, TextStyle Style)> spans)
        {
            foreach (var (span, baseStyle) in spans)
            {
                // Only size, bold, italic and single underline come from the style here, and all
                // text is in Arial, set on the Normal style in Build. QuestPDF also applies a
                // style's font family and colour.
                var style = span.Style.Over(baseStyle);
                var text = paragraph.AddFormattedText();
                text.Font.Size = FontSize(style);
                text.Bold = style.IsBold == true;
                text.Italic = style.IsItalic == true;
                text.Underline = style.IsUnderline == true ? MD.Underline.Single : MD.Underline.None;

                switch (span.Kind)
                {
                    case SpanKind.PageNumber:
                        text.AddPageField();
                        break;
                    case SpanKind.TotalPages:
                        text.AddNumPagesField();
                        break;
                    default:
                        var lines = (span.Text ?? string.Empty).Replace("\r\n", "\n").Split('\n');
                        for (var i = 0; i < lines.Length; i++)
                        {
                            if (i > 0)
                                text.AddLineBreak();
                            if (lines[i].Length > 0)
                                text.AddText(lines[i]);
                        }
                        break;
                }
            }
        }

        private static float FontSize(TextStyle style) => style?.FontSizeValue is float size && size > 0 ? size : DefaultFontSize;

        #endregion

        #region Header and footer height

        /// <summary>About how high a header or footer is, so that the page margin can hold it.</summary>
        private float Estimate(Container container, float width, TextStyle style)
        {
            var (deco, element) = Unwrap(container);
            style = ApplyStyles(style, deco);
            width = Math.Max(width - Math.Max(0, deco.PaddingLeft) - Math.Max(0, deco.PaddingRight), 10);

            float height;
            switch (element)
            {
                case TextElement text:
                    var size = text.Spans.Select(s => FontSize(s.Style.Over(style))).DefaultIfEmpty(FontSize(style)).Max();
                    var characters = text.Spans.Sum(s => s.Kind == SpanKind.Text ? (s.Text ?? string.Empty).Length : 3);
                    var breaks = text.Spans.Sum(s => (s.Text ?? string.Empty).Count(ch => ch == '\n'));
                    // A rough guess where QuestPDF measures the shaped text: each character counts
                    // as 0.55 of the font size wide and each line as 1.25 of it high. For 100
                    // characters at 10 points across 275 points, ceil(550 / 275) = 2 lines, so 25
                    // points.
                    var lines = Math.Max(1, (int)Math.Ceiling(characters * size * 0.55f / width)) + breaks;
                    height = lines * size * 1.25f;
                    break;
                case ColumnElement column:
                    height = column.Items.Sum(i => Estimate(i, width, style));
                    break;
                case DecorationElement decoration:
                    height = Estimate(decoration.Header, width, style) + Estimate(decoration.Content, width, style);
                    break;
                case LayersElement layers:
                    height = Estimate(layers.Primary, width, style);
                    break;
                case RowElement row:
                    var widths = ComputeWidths(row.Items.Select(i => (i.IsConstant, i.Size)).ToList(), width);
                    height = row.Items.Select((i, n) => Estimate(i.Content, widths[n], style)).DefaultIfEmpty(0).Max();
                    break;
                case TableElement table:
                    var columns = ComputeWidths(table.Columns.Select(c => (c.IsConstant, c.Size)).DefaultIfEmpty((false, 1f)).ToList(), width);
                    height = Place(table.HeaderCells, columns.Count).Concat(Place(table.Cells, columns.Count))
                        .GroupBy(p => p.Row)
                        .Sum(g => g.Max(p => Estimate(p.Cell, columns.Skip(p.Column - 1).Take(p.Span).Sum(), style)));
                    break;
                case GridElement grid:
                    height = Place(grid.Items, GridElement.ColumnCount)
                        .GroupBy(p => p.Row)
                        .Sum(g => g.Max(p => Estimate(p.Cell, width * p.Span / GridElement.ColumnCount, style)));
                    break;
                case LineElement line:
                    height = line.Thickness + 1;
                    break;
                default:
                    height = 0;
                    break;
            }

            return Math.Max(height, deco.Height ?? 0) + Math.Max(0, deco.PaddingTop) + Math.Max(0, deco.PaddingBottom);
        }

        #endregion

        #region Helpers

        private sealed class Context
        {
            public TextStyle Style;
            public float IndentLeft;
            public float IndentRight;
            public HorizontalAlignment? Align;
            public string Background;

            public Context Copy() => (Context)MemberwiseClone();
        }

        private sealed class RowRun
        {
            public RowRun(MDTables.Table table, string key)
            {
                Table = table;
                Key = key;
            }

            public MDTables.Table Table { get; }
            public string Key { get; }
        }

        /// <summary>Where content goes: a section's body, a header or footer, or a table cell (which takes no table).</summary>
        private sealed class Flow
        {
            public Flow(MD.DocumentElements elements, bool canTable, float width, bool isBody)
            {
                Elements = elements;
                CanTable = canTable;
                Width = width;
                IsBody = isBody;
            }

            public MD.DocumentElements Elements { get; }
            public bool CanTable { get; }
            public float Width { get; }
            public bool IsBody { get; }

            /// <summary>Vertical space still to leave before the next content.</summary>
            public float Pending;

            public MD.Paragraph LastParagraph;
            public RowRun LastRow;
        }

        private readonly record struct Borders(float Left, float Top, float Right, float Bottom);

        /// <summary>The decorations of a chain of decorators, merged (the inner one wins where both set a value).</summary>
        private sealed class Deco
        {
            public float PaddingLeft, PaddingTop, PaddingRight, PaddingBottom;
            public string Background;
            public float BorderLeft, BorderTop, BorderRight, BorderBottom;
            public HorizontalAlignment? Horizontal;
            public VAlign? Vertical;
            public float? Height, Width;
            public bool ShowOnce;

            /// <summary>A border drawn inside a padding or a width (so around the content, not around a table cell).</summary>
            public bool BorderInside;

            public List<Func<TextStyle, TextStyle>> Styles = new List<Func<TextStyle, TextStyle>>();

            public bool HasBorder => BorderLeft > 0 || BorderTop > 0 || BorderRight > 0 || BorderBottom > 0;

            /// <summary>A copy without what a table cell takes for itself (background, borders unless they lie inside a
            /// padding, vertical alignment, height).</summary>
            public Deco WithoutBox(bool keepBorders)
            {
                var copy = (Deco)MemberwiseClone();
                copy.Background = null;
                if (!keepBorders)
                    copy.BorderLeft = copy.BorderTop = copy.BorderRight = copy.BorderBottom = 0;
                copy.Vertical = null;
                if (!keepBorders)
                    copy.Height = null;
                return copy;
            }
        }

        private static (Deco, Element) Unwrap(Container container)
        {
            var deco = new Deco();
            var element = container?.Child;
            var inset = false;
            while (element is Decorator decorator)
            {
                var border = decorator.BorderLeft > 0 || decorator.BorderTop > 0 || decorator.BorderRight > 0 || decorator.BorderBottom > 0;
                if (border && inset)
                    deco.BorderInside = true;
                inset |= decorator.PaddingLeft != 0 || decorator.PaddingTop != 0 || decorator.PaddingRight != 0 || decorator.PaddingBottom != 0 || decorator.Width != null;

                deco.PaddingLeft += decorator.PaddingLeft;
                deco.PaddingTop += decorator.PaddingTop;
                deco.PaddingRight += decorator.PaddingRight;
                deco.PaddingBottom += decorator.PaddingBottom;
                deco.Background = decorator.Background ?? deco.Background;
                deco.BorderLeft = Math.Max(deco.BorderLeft, decorator.BorderLeft);
                deco.BorderTop = Math.Max(deco.BorderTop, decorator.BorderTop);
                deco.BorderRight = Math.Max(deco.BorderRight, decorator.BorderRight);
                deco.BorderBottom = Math.Max(deco.BorderBottom, decorator.BorderBottom);
                deco.Horizontal = decorator.Horizontal ?? deco.Horizontal;
                deco.Vertical = decorator.Vertical ?? deco.Vertical;
                deco.Height = decorator.Height ?? deco.Height;
                deco.Width = decorator.Width ?? deco.Width;
                deco.ShowOnce |= decorator.ShowOnce;
                if (decorator.Style != null)
                    deco.Styles.Add(decorator.Style);
                element = decorator.Inner.Child;
            }
            return (deco, element);
        }

        private static TextStyle ApplyStyles(TextStyle style, Deco deco)
        {
            foreach (var apply in deco.Styles)
                style = (apply(style) ?? style).Over(style);
            return style;
        }

        private static float Available(Flow flow, Context context) =>
            Math.Max(flow.Width - Math.Max(0, context.IndentLeft) - Math.Max(0, context.IndentRight), 10);

        /// <summary>Constant columns keep their width (all shrunk alike when they overflow the space); relative ones
        /// share what is left in proportion to their sizes.</summary>
        private static List<float> ComputeWidths(List<(bool IsConstant, float Size)> columns, float available)
        {
            var constant = columns.Where(c => c.IsConstant).Sum(c => Math.Max(c.Size, 0));
            var relative = columns.Where(c => !c.IsConstant).Sum(c => Math.Max(c.Size, 0));
            // Constant widths that together exceed the space are shrunk alike here; in QuestPDF a
            // constant item keeps its width.
            var scale = constant > available && constant > 0 ? available / constant : 1;
            var left = Math.Max(0, available - constant * scale);
            return columns
                .Select(c => c.IsConstant
                    ? Math.Max(c.Size, 0) * scale
                    : relative > 0 ? left * Math.Max(c.Size, 0) / relative : 0)
                .Select(w => Math.Max(w, 1f))
                .ToList();
        }

        private static void FlushPending(Flow flow)
        {
            if (flow.Pending >= 0.5f)
            {
                var spacer = flow.Elements.AddParagraph();
                spacer.Format.Font.Size = 1;
                spacer.Format.LineSpacingRule = MD.LineSpacingRule.Exactly;
                spacer.Format.LineSpacing = Pt(flow.Pending);
                flow.LastParagraph = spacer;
                flow.LastRow = null;
            }
            flow.Pending = 0;
        }

        /// <summary>Space still pending at the end of a flow goes after its last paragraph.</summary>
        private static void Finish(Flow flow)
        {
            if (flow.Pending > 0 && flow.LastParagraph != null)
                flow.LastParagraph.Format.SpaceAfter = Pt((float)flow.LastParagraph.Format.SpaceAfter.Point + flow.Pending);
            flow.Pending = 0;
        }

        private static void SetBorder(MD.Border border, float width)
        {
            if (width <= 0)
                return;
            border.Width = Pt(width);
            border.Color = MD.Colors.Black;
        }

        /// <summary>"#RRGGBB" or "#AARRGGBB"; null for a transparent or unreadable colour.</summary>
        private static MD.Color? ParseColor(string value)
        {
            if (string.IsNullOrWhiteSpace(value))
                return null;
            var hex = value.Trim().TrimStart('#');
            if (!uint.TryParse(hex, System.Globalization.NumberStyles.HexNumber, null, out var number))
                return null;
            // Only six or eight hex digits are read, and an eight-digit colour is drawn opaque
            // unless its alpha is zero. QuestPDF also reads the three- and four-digit forms and
            // draws a partial alpha as translucent.
            if (hex.Length == 6)
                return new MD.Color((byte)(number >> 16), (byte)(number >> 8), (byte)number);
            if (hex.Length == 8)
                return (number >> 24) == 0 ? null : new MD.Color((byte)(number >> 16), (byte)(number >> 8), (byte)number);
            return null;
        }

        /// <summary>The image at <paramref name="path"/>, or null when the file is missing or not an image.</summary>
        private static ImageSource.IImageSource LoadImage(string path)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(path) || !File.Exists(path) || SixLabors.ImageSharp.Image.Identify(path) == null)
                    return null;

                lock (_imageSourceLock)
                {
                    if (ImageSource.ImageSourceImpl == null)
                        ImageSource.ImageSourceImpl = new ImageSharpImageSource<Rgba32>();
                }
                return ImageSource.FromFile(path);
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException || ex is SixLabors.ImageSharp.ImageFormatException)
            {
                return null;
            }
        }

        private static MD.Unit Pt(float points) => MD.Unit.FromPoint(points);

        #endregion
    }
}
