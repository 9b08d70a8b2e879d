/*
 * Lets a tester fix the date and time held in AppState.TestingVehicleRegistrationDateTime, or
 * clear it. The constructor seeds the date and time pickers from that stored value, or from today
 * and now when it is null. SetTime merges the picked day with the picked hour and minute into one
 * value with seconds at zero and stores it in AppState. ClearTime sets the stored value to null
 * and empties both pickers. StatusText tells the tester which mode is in effect.
 */
using Caliburn.Micro;
using Dispatch.Static;

namespace Dispatch.ViewModels.Testing;

public class VisitorTestingViewModel : Screen
{
    private DateTime? _selectedDate;

    private DateTime? _selectedTime;

    /// <summary>
    /// Matches the text that ClearTime sets.
    /// </summary>
    private string _statusText = "Using Current Time";

    private DateTime? _vehicleRegistrationDateTime;

    public VisitorTestingViewModel()
    {
        if (AppState.TestingVehicleRegistrationDateTime == null)
        {
            SelectedDate = DateTime.Today;
            SelectedTime = DateTime.Now;
        }
        else
        {
            // Splits the stored value in two. The date part keeps only year, month and day, while
            // the time part sits on 1 January of year 1 with the hour and minute and no seconds. A
            // stored time of 14:05:30 gives the time picker 14:05:00.
            SelectedDate = new DateTime(AppState.TestingVehicleRegistrationDateTime.Value.Year,
                AppState.TestingVehicleRegistrationDateTime.Value.Month,
                AppState.TestingVehicleRegistrationDateTime.Value.Day);
            SelectedTime = new DateTime(1, 1, 1, AppState.TestingVehicleRegistrationDateTime.Value.Hour,
                AppState.TestingVehicleRegistrationDateTime.Value.Minute, 0);
        }
    }

    public DateTime? SelectedDate
    {
        get => _selectedDate;
        set
        {
            if (_selectedDate == value)
            {
                return;
            }

            _selectedDate = value;
            NotifyOfPropertyChange(nameof(SelectedDate));
        }
    }

    public DateTime? SelectedTime
    {
        get => _selectedTime;
        set
        {
            if (_selectedTime == value)
            {
                return;
            }

            _selectedTime = value;
            NotifyOfPropertyChange(nameof(SelectedTime));
        }
    }

    public string StatusText
    {
        get => _statusText;
        set
        {
            if (string.Equals(_statusText, value, StringComparison.Ordinal))
            {
                return;
            }

            _statusText = value;
            NotifyOfPropertyChange(nameof(StatusText));
        }
    }

    public DateTime? VehicleRegistrationDateTime
    {
        get => _vehicleRegistrationDateTime;
        set
        {
            if (_vehicleRegistrationDateTime == value)
            {
                return;
            }

            _vehicleRegistrationDateTime = value;
            NotifyOfPropertyChange(nameof(VehicleRegistrationDateTime));
        }
    }

    public void ClearTime()
    {
        AppState.TestingVehicleRegistrationDateTime = null;

        SelectedDate = null;
        SelectedTime = null;

        StatusText = "Using Current Time";
    }

    public void SetTime()
    {
        // Does nothing unless both pickers hold a value, for example after ClearTime until the
        // tester picks again.
        if (!SelectedDate.HasValue || !SelectedTime.HasValue)
        {
            return;
        }

        var date = SelectedDate.Value;
        var time = SelectedTime.Value;

        // Only the date fields of SelectedDate and the hour and minute of SelectedTime are used,
        // so any date the time picker carries is ignored.
        AppState.TestingVehicleRegistrationDateTime = new DateTime(
            date.Year,
            date.Month,
            date.Day,
            time.Hour,
            time.Minute,
            0
        );

        // hh gives a 12-hour clock, so 3 March at 14:05 gives "Using date:03/03 time:02:05 PM",
        // with the AM/PM text taken from the current culture.
        StatusText = "Using date:" + date.ToString("MM/dd") + " time:" + time.ToString("hh:mm tt");
    }
}
