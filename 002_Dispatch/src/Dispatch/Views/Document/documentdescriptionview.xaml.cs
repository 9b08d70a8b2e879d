/*
 * Adds nothing to MaterialWindow except constructing the XAML-defined visual tree through
 * InitializeComponent, so changes to this window belong in its markup.
 */
using System.Windows;
using System.Windows.Controls;
using MaterialDesignExtensions.Controls;

namespace Dispatch.Views.Document
{
    /// <summary>
    /// Interaction logic for DocumentDescriptionView.xaml
    /// </summary>
    public partial class DocumentDescriptionView : MaterialWindow
    {
        public DocumentDescriptionView()
        {
            InitializeComponent();
        }
    }
}
