/*
 * Window code-behind; its constructor only builds the controls its markup declares.
 */
using System.Windows;
using MaterialDesignExtensions.Controls;

namespace Dispatch.Views.Testing;

public partial class UserTestingView : MaterialWindow
{
    public UserTestingView()
    {
        InitializeComponent();
    }
}
