/*
 * A vehicle weight class, with an id, a weight label and a description.
 */
namespace Common.DTOs.VehicleWeight;

public class VehicleWeightDto
{
    public string? Description { get; set; }
    public string? VehicleWeight { get; set; }
    public int VehicleWeightId { get; set; }
}
