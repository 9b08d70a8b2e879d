/*
 * Data holder for one vehicle's extended stay on an account, with vehicle, pass, date, user and
 * note fields that are stored, plus values kept out of the database mapping.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace Common.DTOs.ExtendedStay
{
    public class ExtendedStayDto
    {
        public int AccountId { get; set; }
        /// <summary>
        /// NotMapped excludes the four marked properties from Entity Framework's table mapping, so
        /// they are filled in memory and never stored.
        /// </summary>
        [NotMapped]
        public int Count { get; set; }
        public int Id { get; set; }
        [NotMapped]
        public bool IsAtLimit { get; set; }
        [NotMapped]
        public int? NightCount { get; set; }
        public string Note { get; set; }
        [NotMapped]
        public bool Odd { get; set; }
        public string PassColor { get; set; }
        public string PassNumber { get; set; }
        public bool Towed { get; set; }
        public DateTime UsedDate { get; set; }
        public int UserId { get; set; }
        public string VehicleColor { get; set; }
        public string VehicleMake { get; set; }
        public string VehicleModel { get; set; }
        public string VehiclePlate { get; set; }
    }
}
