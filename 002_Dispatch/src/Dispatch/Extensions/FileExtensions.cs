using System.Diagnostics;

namespace Dispatch.Extensions
{
    public static class FileExtensions
    {
        /// <summary>
        /// Opens a PDF file in the program the system has for it.
        /// </summary>
        public static void OpenPdf(this string filePath)
        {
            Process.Start(new ProcessStartInfo(filePath) { UseShellExecute = true });
        }
    }
}
