using System.Windows;
using System.Windows.Controls;

namespace Dispatch.Views.Calendar;

/// <summary>
/// Interaction logic for CalendarView.xaml
/// </summary>
public partial class CalendarView : MaterialWindow
{
    public CalendarView()
    {
        InitializeComponent();
    }
}
