/*
 * MaterialWindow code-behind whose constructor only loads the XAML markup; the class defines no
 * handlers or state.
 */
using System.Windows;
using System.Windows.Controls;
using MaterialDesignExtensions.Controls;

namespace Dispatch.Views.Document;

/// <summary>
/// Interaction logic for DocumentListView.xaml
/// </summary>
public partial class DocumentListView : MaterialWindow
{
    public DocumentListView()
    {
        InitializeComponent();
    }
}
