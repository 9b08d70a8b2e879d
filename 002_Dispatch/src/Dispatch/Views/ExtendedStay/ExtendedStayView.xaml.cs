/*
 * Adapts two data grids and keyboard focus to the selected account's EsUsePassOnly flag, reading
 * it from a DataContext cast to ExtendedStayViewModel. A change of account selection swaps which
 * columns ExtendedStayDataGrid and ReadyExtendedStaysDataGrid show. On window load and on each
 * SaveEntry click, focus goes to the pass-number box for pass-only accounts and to the
 * vehicle-plate box otherwise. The casts assume the DataContext is set before these handlers run.
 */
using System.Windows.Controls;
using Dispatch.ViewModels.ExtendedStay;
using MaterialDesignExtensions.Controls;

namespace Dispatch.Views.ExtendedStay;

public partial class ExtendedStayView : MaterialWindow
{
    public ExtendedStayView()
    {
        InitializeComponent();
    }

    private void AccountSelector_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        // Both grids get the same column layout. For pass-only accounts, columns 1–3 are collapsed
        // and columns 4–5 are shown; otherwise it is the reverse. Column 0 and any column past 5
        // keep their XAML settings.
        if (((ExtendedStayViewModel)DataContext).SelectedAccount.EsUsePassOnly)
        {
            ExtendedStayDataGrid.Columns[1].Visibility = System.Windows.Visibility.Collapsed;
            ExtendedStayDataGrid.Columns[2].Visibility = System.Windows.Visibility.Collapsed;
            ExtendedStayDataGrid.Columns[3].Visibility = System.Windows.Visibility.Collapsed;

            ExtendedStayDataGrid.Columns[4].Visibility = System.Windows.Visibility.Visible;
            ExtendedStayDataGrid.Columns[5].Visibility = System.Windows.Visibility.Visible;

            ReadyExtendedStaysDataGrid.Columns[1].Visibility = System.Windows.Visibility.Collapsed;
            ReadyExtendedStaysDataGrid.Columns[2].Visibility = System.Windows.Visibility.Collapsed;
            ReadyExtendedStaysDataGrid.Columns[3].Visibility = System.Windows.Visibility.Collapsed;

            ReadyExtendedStaysDataGrid.Columns[4].Visibility = System.Windows.Visibility.Visible;
            ReadyExtendedStaysDataGrid.Columns[5].Visibility = System.Windows.Visibility.Visible;
        }
        else
        {
            ExtendedStayDataGrid.Columns[1].Visibility = System.Windows.Visibility.Visible;
            ExtendedStayDataGrid.Columns[2].Visibility = System.Windows.Visibility.Visible;
            ExtendedStayDataGrid.Columns[3].Visibility = System.Windows.Visibility.Visible;

            ExtendedStayDataGrid.Columns[4].Visibility = System.Windows.Visibility.Collapsed;
            ExtendedStayDataGrid.Columns[5].Visibility = System.Windows.Visibility.Collapsed;

            ReadyExtendedStaysDataGrid.Columns[1].Visibility = System.Windows.Visibility.Visible;
            ReadyExtendedStaysDataGrid.Columns[2].Visibility = System.Windows.Visibility.Visible;
            ReadyExtendedStaysDataGrid.Columns[3].Visibility = System.Windows.Visibility.Visible;

            ReadyExtendedStaysDataGrid.Columns[4].Visibility = System.Windows.Visibility.Collapsed;
            ReadyExtendedStaysDataGrid.Columns[5].Visibility = System.Windows.Visibility.Collapsed;
        }
    }

    /// <summary>
    ///     Set the focus of the window based on the setting for the selected account
    /// </summary>
    private void FocusTextbox()
    {
        // A null SelectedAccount makes the lifted comparison false, so focus falls back to
        // VehiclePlate, for example when no account is selected.
        if (((ExtendedStayViewModel)DataContext).SelectedAccount?.EsUsePassOnly == true)
            PassNumber.Focus();
        else
            VehiclePlate.Focus();
    }

    private void MaterialWindow_Loaded(object sender, System.Windows.RoutedEventArgs e)
    {
        // Sets the starting input box once the window's elements exist.
        FocusTextbox();
    }

    private void SaveEntry_Click(object sender, System.Windows.RoutedEventArgs e)
    {
        // Returns the cursor to the matching entry box after a save so the next entry can be
        // typed.
        FocusTextbox();
    }
}
