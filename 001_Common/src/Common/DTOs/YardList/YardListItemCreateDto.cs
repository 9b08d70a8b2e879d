/*
 * Request to record whether one vehicle was found in the yard on a given yard list.
 */
namespace Common.DTOs.YardList;

public class YardListItemCreateDto
{
    public bool IsInYard { get; set; }
    public int VehicleId { get; set; }
    public int YardListId { get; set; }
}
