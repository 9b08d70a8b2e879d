/*
 * Window code-behind whose constructor only calls InitializeComponent to load its markup.
 */
using System.Windows;
using MaterialDesignExtensions.Controls;

namespace Dispatch.Views.TowRequest;

public partial class TowRequestNoteView : MaterialWindow
{
    public TowRequestNoteView()
    {
        InitializeComponent();
    }
}
