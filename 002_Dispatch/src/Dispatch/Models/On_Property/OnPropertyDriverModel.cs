/*
 * Links a driver, by id and name, to an on-property record through OnPropertyId.
 */
namespace Dispatch.Models.On_Property;

public class OnPropertyDriverModel
{
  public int DriverId { get; set; }
  public string DriverName { get; set; } = null!;
  public int OnPropertyDriverId { get; set; }
  public int OnPropertyId { get; set; }
}
