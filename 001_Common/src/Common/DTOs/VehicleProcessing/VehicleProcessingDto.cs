/*
 * One processing status entry for a tow at a location, stamped with the time it was updated.
 */
namespace Common.DTOs.VehicleProcessing;

public class VehicleProcessingDto
{
    public int LocationId { get; set; }
    public int ProcessingId { get; set; }
    public int Status { get; set; }
    public int TowId { get; set; }
    public DateTime UpdateDateTime { get; set; }
}
