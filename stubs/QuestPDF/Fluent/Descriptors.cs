// Stand-in for the QuestPDF package (not served here): the descriptors handed to the reports' lambdas
// (page, row, column, stack, grid, decoration, layers, table), written from the callers in 002_Dispatch.

using QuestPDF.Elements;
using QuestPDF.Helpers;
using QuestPDF.Infrastructure;

namespace QuestPDF.Fluent
{
    public class PageDescriptor
    {
        internal PageDescriptor(PageModel page)
        {
            Page = page;
        }

        internal PageModel Page { get; }

        public void Size(PageSize pageSize) => Page.Size = pageSize;

        /// <summary>The same margin on all four sides, in points.</summary>
        public void Margin(float value) => Page.Margin = value;

        public void DefaultTextStyle(Func<TextStyle, TextStyle> handler) => Page.DefaultTextStyle = handler;

        public IContainer Header() => Page.Header;

        public IContainer Content() => Page.Content;

        public IContainer Footer() => Page.Footer;
    }

    public class RowDescriptor
    {
        internal RowDescriptor(RowElement row)
        {
            Row = row;
        }

        internal RowElement Row { get; }

        /// <summary>A column that shares the width left by the constant ones, in proportion to <paramref name="size"/>.</summary>
        public IContainer RelativeColumn(float size = 1) => Add(false, size);

        /// <summary>A column <paramref name="width"/> points wide.</summary>
        public IContainer ConstantColumn(float width) => Add(true, width);

        public IContainer RelativeItem(float size = 1) => Add(false, size);

        public IContainer ConstantItem(float width) => Add(true, width);

        private IContainer Add(bool constant, float size)
        {
            var item = new RowItem { IsConstant = constant, Size = size };
            Row.Items.Add(item);
            return item.Content;
        }
    }

    public class ColumnDescriptor
    {
        internal ColumnDescriptor(ColumnElement column)
        {
            Column = column;
        }

        internal ColumnElement Column { get; }

        public IContainer Item()
        {
            var item = new Container();
            Column.Items.Add(item);
            return item;
        }
    }

    public class StackDescriptor
    {
        internal StackDescriptor(ColumnElement stack)
        {
            Stack = stack;
        }

        internal ColumnElement Stack { get; }

        public IContainer Item()
        {
            var item = new Container();
            Stack.Items.Add(item);
            return item;
        }
    }

    public class GridDescriptor
    {
        internal GridDescriptor(GridElement grid)
        {
            Grid = grid;
        }

        internal GridElement Grid { get; }

        /// <summary>An item <paramref name="columns"/> twelfths wide.</summary>
        public IContainer Item(int columns = 1)
        {
            var item = new TableCell { ColumnSpan = columns };
            Grid.Items.Add(item);
            return item;
        }
    }

    public class DecorationDescriptor
    {
        internal DecorationDescriptor(DecorationElement decoration)
        {
            Decoration = decoration;
        }

        internal DecorationElement Decoration { get; }

        public IContainer Header() => Decoration.Header;

        public IContainer Content() => Decoration.Content;
    }

    public class LayersDescriptor
    {
        internal LayersDescriptor(LayersElement layers)
        {
            Layers = layers;
        }

        internal LayersElement Layers { get; }

        /// <summary>A layer drawn behind the primary layer.</summary>
        public IContainer Layer()
        {
            var layer = new Container();
            Layers.Layers.Add(layer);
            return layer;
        }

        /// <summary>The layer whose content takes the space.</summary>
        public IContainer PrimaryLayer() => Layers.Primary;
    }

    public class TableColumnsDefinitionDescriptor
    {
        internal TableColumnsDefinitionDescriptor(TableElement table)
        {
            Table = table;
        }

        internal TableElement Table { get; }

        public void ConstantColumn(float width) => Table.Columns.Add(new TableColumn { IsConstant = true, Size = width });

        public void RelativeColumn(float size = 1) => Table.Columns.Add(new TableColumn { IsConstant = false, Size = size });
    }

    /// <summary>The header rows of a table: repeated at the top of each page the table runs over.</summary>
    public class TableCellDescriptor
    {
        internal TableCellDescriptor(List<TableCell> cells)
        {
            Cells = cells;
        }

        internal List<TableCell> Cells { get; }

        public ITableCellContainer Cell()
        {
            var cell = new TableCell();
            Cells.Add(cell);
            return cell;
        }
    }

    public class TableDescriptor
    {
        internal TableDescriptor(TableElement table)
        {
            Table = table;
        }

        internal TableElement Table { get; }

        public void ColumnsDefinition(Action<TableColumnsDefinitionDescriptor> handler) => handler(new TableColumnsDefinitionDescriptor(Table));

        public void Header(Action<TableCellDescriptor> handler) => handler(new TableCellDescriptor(Table.HeaderCells));

        /// <summary>The next cell: the first free place from the last one on, unless Row/Column place it.</summary>
        public ITableCellContainer Cell()
        {
            var cell = new TableCell();
            Table.Cells.Add(cell);
            return cell;
        }
    }
}
