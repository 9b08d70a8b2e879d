/*
 * A tow-on-sight entry as sent to create or update it: account and dispatcher as name DTOs, the
 * vehicle's look and plate, the caller and entry time.
 */
using Common.DTOs.Account;
using Common.DTOs.User;
using System;

namespace Dispatch.Models
{
    public class TowOnSightCreateUpdateModel
    {
        public AccountNameDto Account { get; set; }
        public string AuthorizedCaller { get; set; }
        public string Color { get; set; }
        public string Comments { get; set; }
        public UserNameDto Dispatcher { get; set; }
        public DateTime EnteredDateTime { get; set; }
        public int Id { get; set; }
        public bool? IsActive { get; set; }
        public int LocationId { get; set; }
        public string Make { get; set; }
        public string Model { get; set; }
        public string Phone { get; set; }
        public string Plate { get; set; }
    }
}
