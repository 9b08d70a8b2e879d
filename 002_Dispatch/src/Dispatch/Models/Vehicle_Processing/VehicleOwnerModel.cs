/*
 * Plain record of a towed vehicle's description, owner and lien name and address fields, status
 * flags, and the related processing records.
 */
using Dispatch.Extensions;
using System.Collections.Generic;

namespace Dispatch.Models.Vehicle_Processing
{
    public class VehicleOwnerModel
    {
        public string IccInvoiceNumber { get; set; }
        /// <summary>
        /// Read-only and worked out from Vin through the LastSix extension on each read, so it
        /// always follows the current Vin and has no stored value.
        /// </summary>
        public string LastSixVin => Vin.LastSix();
        public string License { get; set; }
        public string LicenseState { get; set; }
        public string LienAddress1 { get; set; }
        public string LienAddress2 { get; set; }
        public string LienCity { get; set; }
        public string LienFirstName { get; set; }
        public string LienLastName { get; set; }
        public string LienState { get; set; }
        public string LienZip { get; set; }
        public int LocationId { get; set; }
        public bool NoRecordFound { get; set; }
        public string OwnerAddress1 { get; set; }
        public string OwnerAddress2 { get; set; }
        public string OwnerCity { get; set; }
        public string OwnerFirstName { get; set; }
        public string OwnerLastName { get; set; }
        public string OwnerState { get; set; }
        public string OwnerZip { get; set; }
        public int Status { get; set; }
        public bool TedVehicle { get; set; }
        public int TowId { get; set; }
        public string VehicleColor { get; set; }
        public string VehicleMake { get; set; }
        public string VehicleModel { get; set; }
        /// <summary>
        /// Nullable, so a vehicle without a processing record can carry no id; VehicleProcessings
        /// holds the related entries and starts null.
        /// </summary>
        public int? VehicleProcessingId { get; set; }
        public List<VehicleProcessingModel> VehicleProcessings { get; set; }
        public string VehicleYear { get; set; }
        public string Vin { get; set; }
    }
}
