using System.IO;
using System.Windows.Controls;
using System.Windows.Xps.Packaging;

namespace Dispatch.Extensions
{
    /// <summary>
    /// What the reports' callers do with an XPS file a report wrote: print it.
    /// </summary>
    public static class PrintingExtensions
    {
        /// <summary>
        /// Prints the XPS file at this path on the printer the user picks; the print job is named by the description.
        /// </summary>
        public static void PrintXPSFile(this string filePath, string description)
        {
            using var xpsDocument = new XpsDocument(filePath, FileAccess.Read);

            var printDialog = new PrintDialog();

            if (printDialog.ShowDialog() == true)
            {
                printDialog.PrintDocument(xpsDocument.GetFixedDocumentSequence().DocumentPaginator, description);
            }
        }
    }
}
