using Caliburn.Micro;
using Dispatch.Models;
using Dispatch.Static;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace Dispatch.ViewModels.ImageViewer;

/// <summary>
/// Picks the pictures of a tow to send with its invoice (view: Views/ImageViewer/imageselectorview.xaml, whose
/// code-behind fills PictureList with the previews of the selected thumbnails and calls ReturnPictureList).
/// Result: true = send the pictures of PictureList, false = send no pictures, null = cancelled.
/// </summary>
public class ImageSelectorViewModel : Screen
{
    private readonly IWindowManager _windowManager;
    private BindableCollection<string> _images;

    public ImageSelectorViewModel(TowDetailModel tow, IWindowManager windowManager)
    {
        _windowManager = windowManager;

        Images = new BindableCollection<string>(GetThumbnails(tow.TowId));
    }

    public BindableCollection<string> Images
    {
        get => _images;
        set
        {
            if (Equals(_images, value)) return;
            _images = value;
            NotifyOfPropertyChange(() => Images);
        }
    }

    public List<string> PictureList { get; set; } = new();

    /// <summary>
    /// Mirrors the dialog result so the caller can still read it from the view model after closing.
    /// </summary>
    public bool? Result { get; private set; }

    public async Task Cancel()
    {
        // Set before closing so Result is final when the close completes.
        Result = null;
        await TryCloseAsync(null);
    }

    public async Task NoImages()
    {
        Result = false;
        await TryCloseAsync(false);
    }

    public async Task ReturnPictureList()
    {
        Result = true;
        await TryCloseAsync(true);
    }

    private static List<string> GetThumbnails(int towId)
    {
        // With no storage path configured, the selector shows no images instead of probing a
        // relative folder.
        if (string.IsNullOrWhiteSpace(AppState.Paths?.StoragePath)) return new List<string>();

        // Thumbnails are bucketed by towId / 100. For example, tow 12345 is looked up in folder
        // "123" and tow 99 in folder "0".
        var folder = Path.Combine(AppState.Paths.StoragePath, "Tows", "Thumbnails", (towId / 100).ToString());

        return Directory.Exists(folder)
            ? Directory.EnumerateFiles(folder, $"{towId}*").OrderBy(f => f).ToList()
            : new List<string>();
    }
}
