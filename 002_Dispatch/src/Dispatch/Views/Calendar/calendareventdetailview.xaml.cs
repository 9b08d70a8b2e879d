/*
 * Holds no code beyond the constructor, so the window's content comes entirely from markup that
 * InitializeComponent loads.
 */
using System.Windows;
using System.Windows.Controls;
using MaterialDesignExtensions.Controls;

namespace Dispatch.Views.Calendar;

/// <summary>
/// Interaction logic for CalendarEventDetailView.xaml
/// </summary>
public partial class CalendarEventDetailView : MaterialWindow
{
    public CalendarEventDetailView()
    {
        InitializeComponent();
    }
}
