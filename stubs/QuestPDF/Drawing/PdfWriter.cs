// Stand-in for the QuestPDF package (not served here): renders the laid-out document to PDF with
// MigraDocCore.Rendering and PdfSharpCore (served), with the fonts SystemFontResolver finds.

using MigraDocCore.Rendering;
using QuestPDF.Elements;

namespace QuestPDF.Drawing
{
    internal static class PdfWriter
    {
        public static void Write(DocumentModel model, Stream stream)
        {
            var renderer = Render(model);
            renderer.PdfDocument.Save(stream, false);
        }

        /// <summary>The rendered document (also read back by XpsWriter).</summary>
        public static PdfDocumentRenderer Render(DocumentModel model)
        {
            SystemFontResolver.Install();
            var renderer = new PdfDocumentRenderer(true) { Document = new MigraDocLayout().Build(model) };
            renderer.RenderDocument();
            return renderer;
        }
    }
}
