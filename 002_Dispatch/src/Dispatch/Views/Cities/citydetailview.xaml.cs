using System.Windows;
using System.Windows.Controls;
using MaterialDesignExtensions.Controls;

namespace Dispatch.Views.Cities;

/// <summary>
/// Interaction logic for CityDetailView.xaml
/// </summary>
public partial class CityDetailView : MaterialWindow
{
    /// <summary>
    /// InitializeComponent loads this window's XAML; its x:Class must match.
    /// </summary>
    public CityDetailView()
    {
        InitializeComponent();
    }
}
