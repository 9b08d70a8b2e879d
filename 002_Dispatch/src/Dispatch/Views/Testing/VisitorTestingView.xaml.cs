/*
 * Window code-behind whose constructor just calls InitializeComponent to build its markup-defined
 * controls.
 */
using System.Windows;
using MaterialDesignExtensions.Controls;

namespace Dispatch.Views.Testing;

public partial class VisitorTestingView : MaterialWindow
{
    public VisitorTestingView()
    {
        InitializeComponent();
    }
}
