/*
 * Presents a tow during vehicle processing with vehicle, license and location data and its
 * processing history. Several NotMapped values, such as selection and validation text, are kept
 * for the screen only. The class exposes PropertyChanged for bound views.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.CompilerServices;
using Caliburn.Micro;
using PropertyChanged;

namespace Dispatch.Models
{
    public class VehicleProcessingTowModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public bool HasLienHolderInfo { get; set; }

        [NotMapped]
        public bool HasOutOfStateOrMissingState => LicenseState != "IL";

        public bool HasOwnerInfo { get; set; }

        public string IccInvoiceNumber { get; set; }

        [NotMapped]
        public bool IsSelected { get; set; }

        /// <summary>
        /// For a 17-character VIN, Substring(11, 6) returns the last six characters. A null VIN or
        /// one shorter than six yields an empty string.
        /// </summary>
        public string Last6Vin => Vin == null || Vin.Length < 6 ? string.Empty : Vin.Substring(Vin.Length - 6, 6);

        public string License { get; set; }

        public string LicenseState { get; set; }

        public LocationNameModel? Location { get; set; }

        public int LocationId { get; set; }

        [NotMapped]
        public string ReadyForNextNotice { get; set; }

        [NotMapped]
        public bool StandardAddress { get; set; } = true;

        public int Status { get; set; }

        public DateTime? TowedDateTime { get; set; }

        public int TowId { get; set; }

        public string TowStatus { get; set; }

        public DateTime UpdateDate { get; set; }

        [NotMapped]
        public string ValidationError { get; set; }

        public string VehicleMake { get; set; }

        public string VehicleModel { get; set; }

        public List<VehicleProcessingModel> VehicleProcessings { get; set; }

        public string VehicleYear { get; set; }

        public string Vin { get; set; }
    }
}
