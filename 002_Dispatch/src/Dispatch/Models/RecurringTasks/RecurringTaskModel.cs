/*
 * A bindable recurring-task record whose every setter compares the new value with the stored one
 * and raises PropertyChanged only when they differ, so listeners such as UI bindings hear about
 * real changes only. Its fields include seven weekday flags, day of month, day and month of year,
 * scheduled time, shift, period, target type and id, location and last publish date.
 */
using System.ComponentModel;

namespace Dispatch.Models.RecurringTasks;

public class RecurringTaskModel : INotifyPropertyChanged
{
  /// <summary>
  /// Only the matching setters write these backing fields, and that keeps change notification
  /// consistent; writing a field directly would skip PropertyChanged.
  /// </summary>
  private DateTime? _DateLastPublished;
  private int? _DateOfYearDay;
  private int? _DateOfYearMonth;
  private int? _DayOfMonth;
  private string? _Description;
  private bool _Friday;
  private LocationModel _Location;
  private int _LocationId;
  private bool _Monday;
  private int _Period;
  private bool _Saturday;
  private DateTime? _ScheduledTime;
  private int? _Shift;
  private bool _Sunday;
  private int? _TargetId;
  private int _TargetType;
  private int _TaskId;
  private bool _Thursday;
  private bool _Tuesday;
  private bool _Wednesday;

  /// <summary>
  /// Stays null until a listener subscribes; raising always goes through OnPropertyChanged, which
  /// handles the case with no subscribers.
  /// </summary>
  public event PropertyChangedEventHandler? PropertyChanged;

  public DateTime? DateLastPublished
  {
    get => _DateLastPublished;
    set
    {
      // Nullable.Equals treats two nulls as equal and null against a value as different, so
      // assigning null over null raises nothing.
      if (Nullable.Equals(_DateLastPublished, value)) return;
      _DateLastPublished = value;
      // The event fires after the field is written, so a handler that reads the property sees the
      // new value.
      OnPropertyChanged(nameof(DateLastPublished));
    }
  }
  public int? DateOfYearDay
  {
    get => _DateOfYearDay;
    set
    {
      if (Nullable.Equals(_DateOfYearDay, value)) return;
      _DateOfYearDay = value;
      OnPropertyChanged(nameof(DateOfYearDay));
    }
  }
  public int? DateOfYearMonth
  {
    get => _DateOfYearMonth;
    set
    {
      if (Nullable.Equals(_DateOfYearMonth, value)) return;
      _DateOfYearMonth = value;
      OnPropertyChanged(nameof(DateOfYearMonth));
    }
  }
  public int? DayOfMonth
  {
    get => _DayOfMonth;
    set
    {
      if (Nullable.Equals(_DayOfMonth, value)) return;
      _DayOfMonth = value;
      OnPropertyChanged(nameof(DayOfMonth));
    }
  }
  public string? Description
  {
    get => _Description;
    set
    {
      // Ordinal comparison, so an edit that changes only letter case counts as a change and raises
      // the event, while null to null does not.
      if (String.Equals(_Description, value, StringComparison.Ordinal)) return;
      _Description = value;
      OnPropertyChanged(nameof(Description));
    }
  }
  public bool Friday
  {
    get => _Friday;
    set
    {
      // Plain value comparison, used by every non-nullable property in this class.
      if (_Friday == value) return;
      _Friday = value;
      OnPropertyChanged(nameof(Friday));
    }
  }
  public LocationModel Location
  {
    get => _Location;
    set
    {
      // object.Equals uses LocationModel's own equality, which is reference equality unless that
      // type overrides it, so a different instance with equal content can still raise the event.
      if (Equals(_Location, value)) return;
      _Location = value;
      OnPropertyChanged(nameof(Location));
    }
  }
  public int LocationId
  {
    get => _LocationId;
    set
    {
      if (_LocationId == value) return;
      _LocationId = value;
      OnPropertyChanged(nameof(LocationId));
    }
  }
  public bool Monday
  {
    get => _Monday;
    set
    {
      if (_Monday == value) return;
      _Monday = value;
      OnPropertyChanged(nameof(Monday));
    }
  }
  public int Period
  {
    get => _Period;
    set
    {
      if (_Period == value) return;
      _Period = value;
      OnPropertyChanged(nameof(Period));
    }
  }
  public bool Saturday
  {
    get => _Saturday;
    set
    {
      if (_Saturday == value) return;
      _Saturday = value;
      OnPropertyChanged(nameof(Saturday));
    }
  }
  public DateTime? ScheduledTime
  {
    get => _ScheduledTime;
    set
    {
      // DateTime equality compares ticks and ignores Kind, so a value that differs only in Kind
      // raises nothing.
      if (Nullable.Equals(_ScheduledTime, value)) return;
      _ScheduledTime = value;
      OnPropertyChanged(nameof(ScheduledTime));
    }
  }
  public int? Shift
  {
    get => _Shift;
    set
    {
      if (Nullable.Equals(_Shift, value)) return;
      _Shift = value;
      OnPropertyChanged(nameof(Shift));
    }
  }
  public bool Sunday
  {
    get => _Sunday;
    set
    {
      if (_Sunday == value) return;
      _Sunday = value;
      OnPropertyChanged(nameof(Sunday));
    }
  }
  public int? TargetId
  {
    get => _TargetId;
    set
    {
      if (Nullable.Equals(_TargetId, value)) return;
      _TargetId = value;
      OnPropertyChanged(nameof(TargetId));
    }
  }
  public int TargetType
  {
    get => _TargetType;
    set
    {
      if (_TargetType == value) return;
      _TargetType = value;
      OnPropertyChanged(nameof(TargetType));
    }
  }
  public int TaskId
  {
    get => _TaskId;
    set
    {
      if (_TaskId == value) return;
      _TaskId = value;
      OnPropertyChanged(nameof(TaskId));
    }
  }
  public bool Thursday
  {
    get => _Thursday;
    set
    {
      if (_Thursday == value) return;
      _Thursday = value;
      OnPropertyChanged(nameof(Thursday));
    }
  }
  public bool Tuesday
  {
    get => _Tuesday;
    set
    {
      if (_Tuesday == value) return;
      _Tuesday = value;
      OnPropertyChanged(nameof(Tuesday));
    }
  }
  public bool Wednesday
  {
    get => _Wednesday;
    set
    {
      if (_Wednesday == value) return;
      _Wednesday = value;
      OnPropertyChanged(nameof(Wednesday));
    }
  }

  /// <summary>
  /// Protected overload that takes ready-made args, so a derived class can raise its own
  /// notifications; the ?. makes raising with no subscribers a no-op.
  /// </summary>
  protected void OnPropertyChanged(PropertyChangedEventArgs eventArgs)
  {
    PropertyChanged?.Invoke(this, eventArgs);
  }

  /// <summary>
  /// Every setter calls this with nameof(...), so renaming a property also updates the name that
  /// gets reported.
  /// </summary>
  private void OnPropertyChanged(string propertyName)
  {
    OnPropertyChanged(new PropertyChangedEventArgs(propertyName));
  }
}
