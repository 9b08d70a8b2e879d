using System.Windows;

namespace Dispatch.Views.TowOnSightNote;

public partial class TowOnSightNoteView : MaterialWindow
{
    public TowOnSightNoteView()
    {
        InitializeComponent();
    }
}
