/*
 * Read model for an on-property record, carrying its location as a name object and its assigned
 * drivers.
 */
using Common.DTOs.Location;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;

namespace Common.DTOs.OnProperty
{
    public class OnPropertyDto
    {
        /// <summary>
        /// Flag used only by the UI and excluded from Entity Framework mapping.
        /// </summary>
        [NotMapped]
        public bool ActionsVisible { get; set; }
        public string ContactName { get; set; }
        public string ContactNumber { get; set; }
        public string Description { get; set; }
        public LocationNameDto Location { get; set; }
        public int LocationId { get; set; }
        /// <summary>
        /// Drivers linked to this record; it has no default, so it stays null until assigned.
        /// </summary>
        public List<OnPropertyDriverDto> OnPropertyDrivers { get; set; }
        public int OnPropId { get; set; }
        public string PropertyName { get; set; }
        public DateTime? ScheduledDateTime { get; set; }
        public int Status { get; set; }
    }
}
