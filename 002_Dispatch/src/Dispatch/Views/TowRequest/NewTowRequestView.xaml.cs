/*
 * Window code-behind; the constructor only builds the controls its markup declares.
 */
using System.Windows;
using MaterialDesignExtensions.Controls;

namespace Dispatch.Views.TowRequest;

public partial class NewTowRequestView : MaterialWindow
{
    public NewTowRequestView()
    {
        InitializeComponent();
    }
}
