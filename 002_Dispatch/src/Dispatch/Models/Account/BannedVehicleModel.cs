/*
 * Holds a banned vehicle's plate and optional color, make and model, tied to a property id.
 */
namespace Dispatch.Models.Account;

public class BannedVehicleModel
{
  public string? Color { get; set; }
  public int Id { get; set; }
  public string? Make { get; set; }
  public string? Model { get; set; }
  public string Plate { get; set; } = default!;
  public int PropertyId { get; set; }
}
