/*
 * Window code-behind whose constructor only loads the controls declared in markup.
 */
using System.Windows;
using MaterialDesignExtensions.Controls;

namespace Dispatch.Views.Signs;

public partial class SignsView : MaterialWindow
{
    public SignsView()
    {
        InitializeComponent();
    }
}
