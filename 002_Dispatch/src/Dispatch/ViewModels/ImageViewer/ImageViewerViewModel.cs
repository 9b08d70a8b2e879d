/*
 * Lists the thumbnail files of one tow or account and maps each chosen thumbnail, by its file name
 * alone, to the file of the same name in the Previews or Images folder. GetFolder builds every
 * folder path from the storage path in AppState, the entity kind and the id. GetImages fills
 * ImageList from the Thumbnails folder, once at construction and again after each delete.
 * Selecting a thumbnail sets ImageContainer to its preview path, and OpenImage opens the full-size
 * file. CopyImages copies full-size files to the desktop. DeleteImages, once confirmed, removes
 * each name from all three folders, reloads the list and publishes a DeletePics event with the
 * entity and id.
 */
using Caliburn.Micro;
using Common.Classes;
using Dispatch.Classes;
using Dispatch.Extensions;
using Dispatch.Models;
using Dispatch.Static;
using Notification.Wpf;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace Dispatch.ViewModels.ImageViewer;

/// <summary>
/// Shows the pictures of a tow (or of an account) kept under the storage path: Images (full size), Previews and
/// Thumbnails, one file of the same name in each (view: Views/ImageViewer/imageviewerview.xaml; its code-behind
/// hands the selected thumbnails to CopyImages and DeleteImages).
/// </summary>
public class ImageViewerViewModel : Screen
{
    private readonly Entity _entity;
    private readonly IEventAggregator _eventAggregator;
    private readonly int _id;
    private readonly IWindowManager _windowManager;
    /// <summary>
    /// Full path of the preview for the current selection; null when nothing is selected.
    /// </summary>
    private string _imageContainer;
    private BindableCollection<string> _imageList;
    private string _selectedImageList;

    public ImageViewerViewModel(Entity entity, int id, string title, string subtitle, IEventAggregator eventAggregator,
        IWindowManager windowManager)
    {
        _entity = entity;
        _id = id;
        _eventAggregator = eventAggregator;
        _windowManager = windowManager;
        Title = title;
        Subtitle = subtitle;

        // Runs synchronously, so ImageList is already set, possibly to an empty list, before the
        // view binds to it.
        GetImages();
    }

    public string ImageContainer
    {
        get => _imageContainer;
        set
        {
            if (string.Equals(_imageContainer, value, StringComparison.Ordinal)) return;
            _imageContainer = value;
            NotifyOfPropertyChange(() => ImageContainer);
        }
    }

    public BindableCollection<string> ImageList
    {
        get => _imageList;
        set
        {
            if (Equals(_imageList, value)) return;
            _imageList = value;
            NotifyOfPropertyChange(() => ImageList);
        }
    }

    /// <summary>
    /// The thumbnail selected in ImageList (Caliburn's name for the selection of ImageList); its preview is shown.
    /// </summary>
    public string SelectedImageList
    {
        get => _selectedImageList;
        set
        {
            if (string.Equals(_selectedImageList, value, StringComparison.Ordinal)) return;
            _selectedImageList = value;
            NotifyOfPropertyChange(() => SelectedImageList);
            // Only the thumbnail's file name is kept: a thumbnail at Thumbnails/12/1234_1.jpg
            // shows Previews/12/1234_1.jpg.
            ImageContainer = value is null ? null : Path.Combine(GetFolder("Previews"), Path.GetFileName(value));
        }
    }

    public string Subtitle { get; }

    public string Title { get; }

    public async Task CloseWindow()
    {
        await TryCloseAsync();
    }

    public async Task CopyImages(List<string> images)
    {
        // The view's button of this name also reaches here through Caliburn, without the selection: its Click
        // handler passes the selected images.
        if (images is null) return;

        // Copies always go to the current user's desktop.
        var desktop = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
        try
        {
            foreach (var image in images)
            {
                var fileName = Path.GetFileName(image);
                // Overwrite is true, so a desktop file of the same name is replaced. The first
                // failure ends the loop; files copied before it stay, and the success message is
                // skipped.
                File.Copy(Path.Combine(GetFolder("Images"), fileName), Path.Combine(desktop, fileName), true);
            }
            // The count is the size of the list passed in, not a count of the files actually
            // found.
            NotificationHandler.ShowNotification("Images Copied", $"{images.Count} images copied to the desktop.", NotificationType.Success, null, 5000);
        }
        catch (Exception ex)
        {
            NotificationHandler.ShowNotification("Error Copying Images", ex.Message, NotificationType.Error);
        }
    }

    public async Task DeleteImage()
    {
        if (SelectedImageList is null) return;

        // The single selection is wrapped in a list so that it goes through the same confirmation
        // and three-folder delete.
        await DeleteImages(new List<string> { SelectedImageList });
    }

    public async Task DeleteImages(List<string> images)
    {
        if (images is null) return;

        var result = await _windowManager.ShowDialogAsync(
            new ConfirmationDialogViewModel($"Delete {images.Count} image(s)?", "Delete", "Cancel"));
        // Both a dismissed dialog (null) and No (false) cancel the delete.
        if (result != true) return;

        try
        {
            foreach (var fileName in images.Select(Path.GetFileName))
            {
                foreach (var kind in new[] { "Images", "Previews", "Thumbnails" })
                {
                    // An exception on any file ends both loops; names handled before it stay
                    // deleted.
                    File.Delete(Path.Combine(GetFolder(kind), fileName));
                }
            }
        }
        catch (Exception ex)
        {
            NotificationHandler.ShowNotification("Error Deleting Images", ex.Message, NotificationType.Error);
        }

        // The list is reloaded and the event is published even after an error, so the view shows
        // whatever files remain.
        GetImages();

        await _eventAggregator.PublishOnBackgroundThreadAsync(new AppEvent { Action = ActionType.DeletePics, Entity = _entity, Id = _id });
    }

    public void OpenImage()
    {
        if (SelectedImageList is null) return;

        // The full-size file is opened through the OpenPdf extension on its path string.
        Path.Combine(GetFolder("Images"), Path.GetFileName(SelectedImageList)).OpenPdf();
    }

    private void GetImages()
    {
        var folder = GetFolder("Thumbnails");
        // Tow folders hold 100 ids each, so a tow lists only files whose names start with its id:
        // tow 1234 matches "1234*" in folder 12. An account has a folder of its own, so all of its
        // files are listed.
        var pattern = _entity == Entity.Tow ? $"{_id}*" : "*";

        // A missing storage path or folder gives an empty list rather than an error; files are
        // sorted by path.
        ImageList = new BindableCollection<string>(folder is not null && Directory.Exists(folder)
            ? Directory.EnumerateFiles(folder, pattern).OrderBy(f => f)
            : Enumerable.Empty<string>());
    }

    private string GetFolder(string kind)
    {
        var storagePath = AppState.Paths?.StoragePath;
        // Null here means no storage path is set; GetImages checks for it.
        if (string.IsNullOrWhiteSpace(storagePath)) return null;

        // Integer division groups tows by hundreds: tow 1234 goes to Tows/<kind>/12 and tow 99 to
        // Tows/<kind>/0. Each account gets a folder named by its id.
        return _entity == Entity.Tow
            ? Path.Combine(storagePath, "Tows", kind, (_id / 100).ToString())
            : Path.Combine(storagePath, "Accounts", kind, _id.ToString());
    }
}
