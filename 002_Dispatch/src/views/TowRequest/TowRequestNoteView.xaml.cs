using System.Windows;

namespace Dispatch.Views.TowRequest;

public partial class TowRequestNoteView : MaterialWindow
{
    public TowRequestNoteView()
    {
        InitializeComponent();
    }
}
