/*
 * Window code-behind; its constructor just loads the markup-declared controls.
 */
using System.Windows;
using MaterialDesignExtensions.Controls;

namespace Dispatch.Views.TowOnSight;

public partial class TowOnSightView : MaterialWindow
{
    public TowOnSightView()
    {
        InitializeComponent();
    }
}
