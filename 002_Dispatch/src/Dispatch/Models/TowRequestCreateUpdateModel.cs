/*
 * A tow request as sent to create or update it: caller, account and location, vehicle, reason and
 * numeric status, the times called, stickered and completed, and the driver, e-locator and tow
 * tied to it.
 */
using System;

namespace Dispatch.Models
{
    public class TowRequestCreateUpdateModel
    {
        public int AccountId { get; set; }
        public string Address { get; set; }
        public string CallerName { get; set; }
        public string CallerPhone { get; set; }
        public string CallType { get; set; }
        public int? CompletedBy { get; set; }
        public int? DriverId { get; set; }
        public int? ELocatorId { get; set; }
        public int EnteredBy { get; set; }
        public DateTime? FutureDateTime { get; set; }
        public bool? IsResidentCall { get; set; }
        public DateTime? LastNotificationDateTime { get; set; }
        public string Location { get; set; }
        public int LocationId { get; set; }
        public string Reason { get; set; }
        public int RequestStatus { get; set; }
        /// <summary>
        /// Named like the channel and timestamp that SlackClient.PostMessageAsync returns and
        /// UpdateMessageAsync takes to edit a posted message.
        /// </summary>
        public string SlackChannel { get; set; }
        public string SlackTimestamp { get; set; }
        public int? StickerHours { get; set; }
        public bool StickerOnly { get; set; }
        public DateTime? TimeCalled { get; set; }
        public DateTime? TimeCompleted { get; set; }
        public DateTime? TimeStickered { get; set; }
        public int? TowId { get; set; }
        public int TowRequestId { get; set; }
        public string VehicleColor { get; set; }
        public string VehicleMake { get; set; }
        public string VehicleModel { get; set; }
        public string VehiclePlate { get; set; }
        public string VehicleYear { get; set; }
    }
}
