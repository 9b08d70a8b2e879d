/*
 * Window code-behind whose constructor only builds the controls declared in its markup.
 */
using System.Windows;
using MaterialDesignExtensions.Controls;

namespace Dispatch.Views.TowOnSight;

public partial class TowOnSightDetailView : MaterialWindow
{
    public TowOnSightDetailView()
    {
        InitializeComponent();
    }
}
