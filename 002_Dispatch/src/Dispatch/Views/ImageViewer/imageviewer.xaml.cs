/*
 * Turns the current selection in ImageList into a list of path strings and passes it to the view
 * model's copy or delete operation. Both click handlers cast DataContext to ImageViewerViewModel,
 * so that view model must be assigned before a click. An empty selection yields null, and the
 * handlers then do nothing.
 */
using Dispatch.Classes;
using Dispatch.ViewModels.ImageViewer;
using Notification.Wpf;
using System;
using System.Collections.Generic;
using System.Windows;
using MaterialDesignExtensions.Controls;

namespace Dispatch.Views.ImageViewer
{
    public partial class ImageViewerView : MaterialWindow
    {
        public ImageViewerView()
        {
            InitializeComponent();
        }
        private async void CopyImages_Click(object sender, RoutedEventArgs e)
        {
            ImageViewerViewModel model = (ImageViewerViewModel)DataContext;
            var images = GetSelectedImages();
            if (images is not null)
            {
                await model.CopyImages(images);
            }
        }
        private async void DeleteImages_Click(object sender, RoutedEventArgs e)
        {
            ImageViewerViewModel model = (ImageViewerViewModel)DataContext;
            var images = GetSelectedImages();
            if (images is not null)
            {
                await model.DeleteImages(images);
            }
        }
        /// <summary>
        /// Returns null instead of an empty list when nothing is selected, and the handlers test
        /// for that null.
        /// </summary>
        private List<string>? GetSelectedImages()
        {
            List<string> Images = [];
            if (ImageList.SelectedItems.Count == 0)
            {
                return null;
            }
            // Any exception while reading the items raises an error notification and abandons the
            // operation by returning null.
            try
            {
                foreach (var item in ImageList.SelectedItems)
                {
                    Images.Add(item.ToString()!);
                }
            }
            catch (Exception ex)
            {
                NotificationHandler.ShowNotification("Error Copying Images", ex.Message, NotificationType.Error);
                return null;
            }
            return Images;
        }
    }
}
