/*
 * Declares a type with no members, so its instances carry no data.
 */
namespace Common.DTOs.VehicleProcessing;

public class VehicleProcessingLetterDto
{
}
