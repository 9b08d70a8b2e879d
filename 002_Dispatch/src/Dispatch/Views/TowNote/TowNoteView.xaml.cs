/*
 * Window code-behind; construction only loads the controls declared in markup.
 */
using System.Windows;
using MaterialDesignExtensions.Controls;

namespace Dispatch.Views.TowNote;

public partial class TowNoteView : MaterialWindow
{
    public TowNoteView()
    {
        InitializeComponent();
    }
}
