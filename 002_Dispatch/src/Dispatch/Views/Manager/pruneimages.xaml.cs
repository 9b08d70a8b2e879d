/*
 * Code-behind that only builds the view's XAML-defined content through InitializeComponent.
 */
using Dispatch.ViewModels.Manager;
using System.Windows;

namespace Dispatch.Views.Manager
{
    public partial class PruneImagesView
    {
        public PruneImagesView()
        {
            InitializeComponent();
        }
    }
}
