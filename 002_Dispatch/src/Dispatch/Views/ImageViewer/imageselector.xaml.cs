/*
 * Collects the items picked in the Images list, maps each thumbnail path to its preview path, and
 * hands the result back through the view model.
 */
using Dispatch.ViewModels.ImageViewer;
using System.Windows;
using System.Windows.Controls;

namespace Dispatch.Views.ImageViewer
{
    public partial class ImageSelectorView
    {
        public ImageSelectorView()
        {
            InitializeComponent();
        }
        private async void AddSelected_Click(object sender, RoutedEventArgs e)
        {
            var vm = (ImageSelectorViewModel)DataContext;
            // The list is replaced on every click, so earlier selections never pile up.
            vm.PictureList = [];
            foreach (var item in Images.SelectedItems)
            {
                // For example, C:\x\Thumbnails\a.jpg becomes C:\x\Previews\a.jpg.
                vm.PictureList.Add(item.ToString()!.Replace(@"\Thumbnails\", @"\Previews\"));
            }
            await vm.ReturnPictureList();
        }
    }
}
