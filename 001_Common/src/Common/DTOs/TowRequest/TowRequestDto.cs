/*
 * Tow request record with several values derived on read from its times, its sticker hours and its
 * driver. DisplayStatus picks one label by testing the future, needs-sticker and stickered states
 * in that order, then falls back to the driver. StickerElapsedString shows the hours since
 * stickering against the allowed hours.
 */
using Common.DTOs.Account;
using Common.DTOs.Location;
using Common.DTOs.User;
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace Common.DTOs.TowRequest
{
    public class TowRequestDto
    {
        public AccountNameDto Account { get; set; }
        [NotMapped]
        public bool ActionsVisible { get; set; }
        public string Address { get; set; }
        [NotMapped]
        public string DisplayStatus
        {
            get
            {
                // Order matters here: a future request shows Future Request even when it also
                // needs a sticker.
                if (IsFutureRequest)
                    return "Future Request";
                else if (NeedsSticker)
                    return "Needs to Be Stickered";
                else if (HasBeenStickered )
                {
                    // A stickered request whose status is 3 shows as Not Assigned instead of
                    // Stickered.
                    if (RequestStatus == 3)
                        return "Not Assigned";
                    else
                        return "Stickered";
                }
                else
                {
                    // The null-conditional check means a missing Driver shows as Not Assigned.
                    if (Driver?.UserId != null)
                        return "Assigned";
                    else
                        return "Not Assigned";
                }
            }
        }
        public UserNameDto Driver { get; set; }
        public DateTime? FutureDateTime { get; set; }
        public bool HasBeenStickered => TimeStickered != null;
        /// <summary>
        /// Once FutureDateTime has passed, the request no longer counts as future.
        /// </summary>
        public bool IsFutureRequest => FutureDateTime != null && FutureDateTime >= DateTime.Now;
        public bool? IsResidentCall { get; set; }
        public string Location { get; set; }
        public int LocationId { get; set; }
        public LocationNameDto LocationNavigation { get; set; }
        /// <summary>
        /// A sticker is needed only when sticker hours are set and no sticker time is recorded yet.
        /// </summary>
        public bool NeedsSticker => StickerHours != null && !HasBeenStickered;
        public string Reason { get; set; }
        public int RequestStatus { get; set; }
        public string StickerElapsedString
        {
            get
            {
                if (TimeStickered == null || StickerHours == null) return string.Empty;
                // The cast truncates, so 5.9 hours counts as 5.
                int elapsedHours = (int)(DateTime.Now - TimeStickered.Value).TotalHours;
                // With 24 allowed hours, 10 elapsed hours shows "(10/24)", and 24 or more shows
                // Expired.
                if (elapsedHours >= StickerHours) return $"Expired";
                return $"({elapsedHours}/{StickerHours})";
            }
        }
        public int? StickerHours { get; set; }
        public bool StickerOnly { get; set; }
        public DateTime TimeCalled { get; set; }
        public DateTime? TimeStickered { get; set; }
        public int TowRequestId { get; set; }
        public string VehicleColor { get; set; }
        public string VehicleMake { get; set; }
        public string VehicleModel { get; set; }
        public string VehiclePlate { get; set; }
    }
}
