/*
 * Pairs an image's file name with the id of the vehicle it belongs to.
 */
namespace Common.DTOs.VehicleProcessing;

public class VehicleImageDto
{
    public string? Name { get; set; }
    public int VehicleId { get; set; }
}
