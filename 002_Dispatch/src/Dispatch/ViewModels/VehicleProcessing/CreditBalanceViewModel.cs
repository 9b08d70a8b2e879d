/*
 * Shows a balance against a cost with their difference, red when negative and green otherwise. The
 * constructor computes Difference once. Cancel closes with false and CloseWindow with true.
 */
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Media;
using Caliburn.Micro;

namespace Dispatch.ViewModels.VehicleProcessing;

public class CreditBalanceViewModel : Screen
{
    public CreditBalanceViewModel(decimal balance, decimal cost)
    {
        Balance = balance;
        Cost = cost;
        // Balance 50 and cost 80 give -30, shown red; a difference of exactly zero is green.
        Difference = balance - cost;
    }

    public decimal Balance { get; }
    public decimal Cost { get; }

    private decimal _difference;
    public decimal Difference
    {
        get => _difference;
        set
        {
            if (decimal.Equals(_difference, value)) return;
            _difference = value;
            // DifferenceColor has no backing field and is computed from Difference, so it must be
            // notified whenever Difference changes.
            OnPropertyChanged(new PropertyChangedEventArgs(nameof(DifferenceColor)));
            OnPropertyChanged(new PropertyChangedEventArgs(nameof(Difference)));
        }
    }

    public SolidColorBrush DifferenceColor
    {
        get
        {
            if (Difference < 0)
                return Brushes.Red;
            return Brushes.Green;
        }
    }

    public async Task Cancel()
    {
        await TryCloseAsync(false);
    }
    public async Task CloseWindow()
    {
        await TryCloseAsync(true);
    }
}
