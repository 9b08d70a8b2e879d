using System.Windows;
using System.Windows.Controls;
using MaterialDesignExtensions.Controls;

namespace Dispatch.Views.Calendar;

/// <summary>
/// Interaction logic for CalendarView.xaml
/// </summary>
public partial class CalendarView : MaterialWindow
{
    /// <summary>
    /// InitializeComponent creates the window's controls from its XAML definition.
    /// </summary>
    public CalendarView()
    {
        InitializeComponent();
    }
}
