/*
 * Window code-behind whose constructor only calls InitializeComponent to build its markup
 * controls.
 */
using System.Windows;
using MaterialDesignExtensions.Controls;

namespace Dispatch.Views.TowOnSightNote;

public partial class TowOnSightNoteView : MaterialWindow
{
    public TowOnSightNoteView()
    {
        InitializeComponent();
    }
}
