// Stand-in for the QuestPDF package (not served here): composing a document and writing it, written from the
// callers (container.Page(...), this.GeneratePdf(path), this.GeneratePdfAndShow(), this.GenerateXps(path)).

using System.ComponentModel;
using System.Diagnostics;
using QuestPDF.Drawing;
using QuestPDF.Elements;
using QuestPDF.Infrastructure;

namespace QuestPDF.Fluent
{
    public static class DocumentExtensions
    {
        /// <summary>Adds a page set-up whose content flows over as many pages as it needs.</summary>
        public static void Page(this IDocumentContainer container, Action<PageDescriptor> handler)
        {
            var page = new PageModel();
            ((DocumentModel)container).Pages.Add(page);
            handler(new PageDescriptor(page));
        }

        /// <summary>Writes the document as a PDF file at <paramref name="filePath"/>.</summary>
        public static void GeneratePdf(this IDocument document, string filePath)
        {
            using var buffer = new MemoryStream();
            PdfWriter.Write(Compose(document), buffer);
            File.WriteAllBytes(filePath, buffer.ToArray());
        }

        /// <summary>Writes the document as a PDF file in the temporary folder and opens it with the program the shell
        /// has for PDF files. The file is named QuestPDF-{guid}.pdf.</summary>
        public static void GeneratePdfAndShow(this IDocument document)
        {
            var filePath = Path.Combine(Path.GetTempPath(), $"QuestPDF-{Guid.NewGuid():N}.pdf");
            document.GeneratePdf(filePath);

            try
            {
                Process.Start(new ProcessStartInfo(filePath) { UseShellExecute = true });
            }
            catch (Win32Exception)
            {
                // No program to show PDF files (a machine without a desktop): the file is written all the same.
            }
        }

        /// <summary>Writes the document as an XPS file at <paramref name="filePath"/>: the pages as laid out for
        /// the PDF, with their text.</summary>
        public static void GenerateXps(this IDocument document, string filePath)
        {
            using var buffer = new MemoryStream();
            XpsWriter.Write(Compose(document), buffer);
            File.WriteAllBytes(filePath, buffer.ToArray());
        }

        private static DocumentModel Compose(IDocument document)
        {
            var model = new DocumentModel();
            document.Compose(model);
            return model;
        }
    }
}
