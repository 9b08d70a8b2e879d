namespace Dispatch.Models.Phone;

public class PhoneNumberModel
{
  public int Id { get; set; }
  /// <summary>
  /// PhoneNumber has no real default; null! defers the assignment to the caller.
  /// </summary>
  public string PhoneNumber { get; set; } = null!;
}
