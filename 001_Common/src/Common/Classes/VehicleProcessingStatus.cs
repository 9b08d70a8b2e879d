/*
 * Lists the vehicle processing stages, numbered from 0 (Entered) to 6 (Unassigned).
 */
namespace Common.Classes;

public enum VehicleProcessingStatus
{
    Entered,
    Inventory,
    First,
    Closed,
    Deleted,
    Siezed,
    Unassigned
}
