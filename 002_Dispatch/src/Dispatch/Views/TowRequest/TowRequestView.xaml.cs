/*
 * Window code-behind; construction just builds the controls its markup declares.
 */
using System.Windows;
using MaterialDesignExtensions.Controls;

namespace Dispatch.Views.TowRequest;

public partial class TowRequestView : MaterialWindow
{
    public TowRequestView()
    {
        InitializeComponent();
    }
}
