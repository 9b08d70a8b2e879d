/*
 * Shows one call's time, phone, spot and vehicle details.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using Dispatch.Extensions;

namespace Dispatch.Models.Visitor_Call
{
    public class CallDetailModel
    {
        public DateTime DateCalled { get; set; }

        /// <summary>
        /// Recomputed on each read through the ToPhoneNumberFormat extension and NotMapped, so no
        /// column stores it.
        /// </summary>
        [NotMapped] public string FormattedPhone => PhoneNumber.ToPhoneNumberFormat();

        public int Id { get; set; }

        public string PhoneNumber { get; set; }

        public string Spot { get; set; }

        public VehicleDetailModel Vehicle { get; set; }
    }
}
