/*
 * Short sign record: its id, description and entry time, with its account and location as nested
 * name objects.
 */
using Common.DTOs.Account;
using Common.DTOs.Location;
using System;

namespace Common.DTOs.Sign
{
    public class SignListDto
    {
        public AccountNameDto Account { get; set; }
        public string Description { get; set; }
        public DateTime EnteredDateTime { get; set; }
        public int Id { get; set; }
        public LocationNameDto Location { get; set; }
        public int LocationId { get; set; }
    }
}
