/*
 * Window code-behind whose constructor just loads the controls declared in its markup.
 */
using System.Windows;
using MaterialDesignExtensions.Controls;

namespace Dispatch.Views.TowRequest;

public partial class RequestDoNotTowView : MaterialWindow
{
    public RequestDoNotTowView()
    {
        InitializeComponent();
    }
}
