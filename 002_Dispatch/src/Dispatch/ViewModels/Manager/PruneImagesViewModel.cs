/*
 * Deletes stored tow image files older than a chosen number of days from three folders under the
 * storage path: images, previews and thumbnails. Each folder is scanned recursively by creation
 * time, the matching files are counted and then deleted one by one, and a success notification
 * reports the total before the screen closes. If an exception escapes while scanning, its message
 * is shown instead and the screen stays open.
 */
using Caliburn.Micro;
using Dispatch.Classes;
using Dispatch.Services;
using Dispatch.Static;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace Dispatch.ViewModels.Manager
{
    public class PruneImagesViewModel : Screen
    {
        private readonly IHttpClientFactory _httpClientFactory;
        private readonly TowRepository _towRepository;
        /// <summary>
        /// Age threshold in days, bound to the view, with a default of 1095.
        /// </summary>
        private int _days = 1095;

        public PruneImagesViewModel(IHttpClientFactory httpClientFactory)
        {
            _httpClientFactory = httpClientFactory;
            _towRepository = new TowRepository(httpClientFactory);
        }

        public int Days
        {
            get { return _days; }
            set
            {
                if(_days == value)
                {return;}
                _days = value;
                NotifyOfPropertyChange(() => Days);
            }
        }

        public async Task Cancel()
        {
            await TryCloseAsync();
        }

        public async Task Prune()
        {
            var undeletedFiles = new List<string>();
            IEnumerable<FileInfo> filesToDelete;
            var deletedCount = 0;
            // Computed once so all three folders use the same cutoff; with Days at 1095, a file
            // created 1096 days ago is removed and one created 1094 days ago is kept.
            var cutoff = DateTime.Now.AddDays(-Days);
            try
            {
                var basePath = AppState.Paths.StoragePath;
                var imagePath = new DirectoryInfo(Path.Combine(basePath, @"Tows\Images"));
                filesToDelete = imagePath.EnumerateFiles("*", SearchOption.AllDirectories)
                    .Where(f => f.CreationTime < cutoff);
                // The query is lazy, so Count runs the scan once and DeleteFiles runs it again;
                // the reported total is the number of files that matched the cutoff.
                deletedCount += filesToDelete.Count();
                DeleteFiles(undeletedFiles, filesToDelete);

                var previewPath = new DirectoryInfo(Path.Combine(basePath, @"Tows\Previews"));
                filesToDelete = previewPath.EnumerateFiles("*", SearchOption.AllDirectories)
                    .Where(f => f.CreationTime < cutoff);
                deletedCount += filesToDelete.Count();
                DeleteFiles(undeletedFiles, filesToDelete);

                var thumbPath = new DirectoryInfo(Path.Combine(basePath, @"Tows\Thumbnails"));
                filesToDelete = thumbPath.EnumerateFiles("*", SearchOption.AllDirectories)
                    .Where(f => f.CreationTime < cutoff);
                deletedCount += filesToDelete.Count();
                DeleteFiles(undeletedFiles, filesToDelete);

                NotificationHandler.ShowNotification("Success", $"{deletedCount} files deleted",
                    Notification.Wpf.NotificationType.Success);

                // Reached only when all three folders were scanned without an exception escaping.
                await TryCloseAsync();

            }
            catch (Exception ex)
            {
                NotificationHandler.ShowNotification("Error", ex.Message,
                    Notification.Wpf.NotificationType.Error);
            }
        }

        /// <summary>
        /// Each failed delete is caught for that file alone and its full path is added to the
        /// supplied list, so one file that cannot be removed does not stop the rest.
        /// </summary>
        private static void DeleteFiles(List<string> undeletedFIles, IEnumerable<FileInfo> filesToDelete)
        {
            foreach (var file in filesToDelete)
            { 
                try
                {
                    file.Delete();
                    
                }
                catch (Exception)
                {
                    undeletedFIles.Add(file.FullName);
                }
            }
        }
    }
}
