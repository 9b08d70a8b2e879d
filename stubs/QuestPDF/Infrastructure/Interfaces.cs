// Stand-in for the QuestPDF package (not served here): the interfaces the reports implement and compose against.
// Written from the callers in 002_Dispatch (Dispatch.Reports.*, PassViewModel).

namespace QuestPDF.Infrastructure
{
    /// <summary>A report: composes its pages into the document container.</summary>
    public interface IDocument
    {
        void Compose(IDocumentContainer container);
    }

    /// <summary>What <see cref="IDocument.Compose"/> adds pages to (see QuestPDF.Fluent's Page).</summary>
    public interface IDocumentContainer
    {
    }

    /// <summary>A place in the layout that takes one element (see the extension methods of QuestPDF.Fluent).</summary>
    public interface IContainer
    {
    }

    /// <summary>A table cell: a container that can also be placed at a row, a column and a column span.</summary>
    public interface ITableCellContainer : IContainer
    {
    }

    /// <summary>A reusable piece of layout (page header, page footer).</summary>
    public interface IComponent
    {
        void Compose(IContainer container);
    }
}
