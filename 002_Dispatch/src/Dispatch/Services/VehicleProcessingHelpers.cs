/*
 * Maps a tow's move from one TowStatus to another onto the VehicleProcessingStatus to record, or
 * onto null when the move calls for no record. VehicleProcessingRepository inherits this class and
 * uses the result to decide whether to post a processing entry.
 */
using Common.Classes;
using Dispatch.Models;
using Dispatch.DataAccess;
using Dispatch.Exceptions;
using Dispatch.Extensions;
using Refit;
using System.Net.Http;

namespace Dispatch.Services
{
    public class VehicleProcessingHelpers
    {
        public VehicleProcessingStatus? GetVehicleProcessingStatus(TowStatus startingStatus, TowStatus endingStatus)
        {
            switch (startingStatus)
            {
                // This means tow was added.
                case TowStatus.Created:
                    return VehicleProcessingStatus.Entered;
                // From Active, only a move into a yard or finished status (giving Inventory) or to
                // Deleted yields a status. Active to Created, for example, gives null.
                case TowStatus.Active:
                    return endingStatus switch
                    {
                        TowStatus.InYard or TowStatus.AtAuction or TowStatus.InAuction or TowStatus.Storage or TowStatus.Completed => VehicleProcessingStatus.Inventory,
                        TowStatus.Deleted => VehicleProcessingStatus.Deleted,
                        _ => null
                    };
                // Yard, finished and deleted starting statuses share one mapping. Going back to
                // Active gives Entered (for example InYard to Active). Moving among these statuses
                // gives Inventory. Any other ending, such as Created, gives null.
                case TowStatus.InYard:
                case TowStatus.AtAuction:
                case TowStatus.InAuction:
                case TowStatus.Storage:
                case TowStatus.Completed:
                case TowStatus.Deleted:
                    return endingStatus switch
                    {
                        TowStatus.Active => VehicleProcessingStatus.Entered,
                        TowStatus.InYard or TowStatus.AtAuction or TowStatus.InAuction or TowStatus.Storage or TowStatus.Completed => VehicleProcessingStatus.Inventory,
                        TowStatus.Deleted => VehicleProcessingStatus.Deleted,
                        _ => null
                    };
                default:
                    return null;
            }
        }
    }
}
