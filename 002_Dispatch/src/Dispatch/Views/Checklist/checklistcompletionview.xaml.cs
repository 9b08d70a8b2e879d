/*
 * A MaterialWindow subclass whose only work is the generated InitializeComponent call that builds
 * its XAML content.
 */
using System.Windows;
using System.Windows.Controls;
using MaterialDesignExtensions.Controls;

namespace Dispatch.Views.Checklist;

/// <summary>
/// Interaction logic for ChecklistCompletionView.xaml
/// </summary>
public partial class ChecklistCompletionView : MaterialWindow
{
    public ChecklistCompletionView()
    {
        InitializeComponent();
    }
}
