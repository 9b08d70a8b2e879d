// Stand-in for MaterialDesignThemes.Wpf.SnackbarMessageQueue (MaterialDesignThemes package, not served here):
// the client only declares a field of this type (Manager/Main.xaml.cs) and calls nothing on it.
namespace MaterialDesignThemes.Wpf
{
    public class SnackbarMessageQueue
    {
    }
}
