using System.Windows;

namespace Dispatch.Views.TowNote;

public partial class TowNoteView : MaterialWindow
{
    public TowNoteView()
    {
        InitializeComponent();
    }
}
