using Dispatch.Classes;
using System.Diagnostics;
using System.IO;

namespace Dispatch.Extensions
{
    /// <summary>
    /// What the screens call on a file path: its kind (image or other) and opening it with the program Windows
    /// gives its type.
    /// </summary>
    public static class FileExtensions
    {
        private static readonly string[] ImageExtensions = { ".bmp", ".gif", ".jpeg", ".jpg", ".png", ".tif", ".tiff" };

        public static FileAttachment.Type GetFiletype(this string fileName)
        {
            var extension = Path.GetExtension(fileName);

            if (string.IsNullOrEmpty(extension))
                return FileAttachment.Type.Unknown;

            return Array.IndexOf(ImageExtensions, extension.ToLowerInvariant()) >= 0
                ? FileAttachment.Type.Image
                : FileAttachment.Type.Other;
        }

        public static void OpenPdf(this string filePath)
        {
            Process.Start(new ProcessStartInfo
            {
                UseShellExecute = true,
                FileName = filePath
            });
        }
    }
}
