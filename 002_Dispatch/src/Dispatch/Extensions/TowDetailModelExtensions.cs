using Dispatch.Models;

namespace Dispatch.Extensions
{
    /// <summary>
    /// What vehicle processing asks of a tow before its owner notices are printed.
    /// </summary>
    public static class TowDetailModelExtensions
    {
        /// <summary>
        /// Whether the registered owner's name and street address are entered.
        /// </summary>
        public static bool HasOwnerInfo(this TowDetailModel tow)
        {
            return (!string.IsNullOrWhiteSpace(tow.OwnerFirstName) || !string.IsNullOrWhiteSpace(tow.OwnerLastName))
                   && !string.IsNullOrWhiteSpace(tow.OwnerAddress1);
        }

        /// <summary>
        /// Whether the lien holder's name and street address are entered.
        /// </summary>
        public static bool HasLienHolderInfo(this TowDetailModel tow)
        {
            return (!string.IsNullOrWhiteSpace(tow.LienFirstName) || !string.IsNullOrWhiteSpace(tow.LienLastName))
                   && !string.IsNullOrWhiteSpace(tow.LienAddress1);
        }

        /// <summary>
        /// The vehicle's age in years from its model year (0 where the year is not a number).
        /// </summary>
        public static int VehicleAge(this TowDetailModel tow)
        {
            return int.TryParse(tow.VehicleYear?.Trim(), out var year) ? DateTime.Today.Year - year : 0;
        }
    }
}
