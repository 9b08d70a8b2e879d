/*
 * Copies the chosen image files into three parallel storage folders, giving each copy the next
 * number free in all three. ProcessImages finds the folders, creates them where missing and counts
 * the files already there. It then copies each image under one shared name and returns how many
 * images were copied and which ones failed with an IO error.
 */
using Common.Classes;
using Dispatch.Exceptions;
using Dispatch.Static;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Dispatch.Classes
{
    /// <summary>
    /// Files the pictures chosen for a tow or an account in the storage folders the image screens read:
    /// {StoragePath}/Tows/{Images|Previews|Thumbnails}/{id / 100}/{id}_{n}.ext, or Accounts/{kind}/{id}/.
    /// </summary>
    public static class ImageProcessing
    {
        private static readonly string[] Kinds = { "Images", "Previews", "Thumbnails" };

        public static (int count, List<string> unprocessedImages) ProcessImages(Entity entity, int entityId, List<string> images)
        {
            // Paths may be null; a null or blank storage path throws before any folder is touched.
            var storagePath = AppState.Paths?.StoragePath;

            if (string.IsNullOrWhiteSpace(storagePath))
                throw new AppException("No storage path is set for this computer (Local Settings).");

            // Tow folders group ids by hundreds: id 1234 goes under folder 12, which it shares
            // with ids 1200 to 1299.
            var folders = Kinds.Select(kind => entity == Entity.Tow
                ? Path.Combine(storagePath, "Tows", kind, (entityId / 100).ToString())
                : Path.Combine(storagePath, "Accounts", kind, entityId.ToString())).ToList();

            folders.ForEach(folder => Directory.CreateDirectory(folder));

            // Numbering starts after the files already filed for this id in Images: two existing
            // files give 3.
            var next = Directory.EnumerateFiles(folders[0], $"{entityId}_*").Count() + 1;
            var unprocessed = new List<string>();
            var count = 0;

            // A null list copies nothing and returns (0, empty list).
            foreach (var image in images ?? new List<string>())
            {
                try
                {
                    // Skips any number already taken in any folder, because File.Copy without
                    // overwrite throws IOException on an existing name.
                    while (folders.Any(folder => Directory.EnumerateFiles(folder, $"{entityId}_{next}.*").Any()))
                        next++;
                    var fileName = $"{entityId}_{next}{Path.GetExtension(image)}";
                    folders.ForEach(folder => File.Copy(image, Path.Combine(folder, fileName)));
                    next++;
                    count++;
                }
                catch (IOException)
                {
                    // A failed image is listed and the loop moves on; copies already made for it
                    // stay, and the while loop steps past that number.
                    unprocessed.Add(image);
                }
            }

            return (count, unprocessed);
        }
    }
}
