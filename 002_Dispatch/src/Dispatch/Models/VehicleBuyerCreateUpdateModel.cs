/*
 * Carries a vehicle buyer's name, contact, address, fax, junk fee and status for create or update
 * forms. It validates itself through IDataErrorInfo with a VehicleBuyerValidator.
 */
using System;
using System.ComponentModel;
using System.Linq;
using Dispatch.Validation;
using FluentValidation.Results;

namespace Dispatch.Models
{
    public class VehicleBuyerCreateUpdateModel : IDataErrorInfo
    {
        /// <summary>
        /// One validator per instance; Error and the indexer each run a full validation on every
        /// access.
        /// </summary>
        private readonly VehicleBuyerValidator? _validator = new VehicleBuyerValidator();

        public string BuyerAddress1 { get; set; }

        public string BuyerAddress2 { get; set; }

        public string BuyerCity { get; set; }

        public string BuyerContactFirstName { get; set; }

        public string BuyerContactLastName { get; set; }

        public string BuyerFax { get; set; }

        public int BuyerId { get; set; }

        public string BuyerName { get; set; }

        public string BuyerPhone { get; set; }

        public string BuyerState { get; set; }

        public string BuyerZip { get; set; }

        /// <summary>
        /// Joins every failure message with Environment.NewLine, so two failures give two lines.
        /// Returns an empty string when validation passes.
        /// </summary>
        public string Error
        {
            get
            {
                var results = _validator?.Validate(this);
                if (results != null && results.Errors.Any())
                {
                    return string.Join(Environment.NewLine, results.Errors.Select(x => x.ErrorMessage).ToArray());
                }

                return string.Empty;
            }
        }

        public bool Inactive { get; set; }

        /// <summary>
        /// Nullable, so a buyer can have no junk fee set, which is distinct from zero.
        /// </summary>
        public decimal? JunkFee { get; set; }

        public int LocationId { get; set; }

        /// <summary>
        /// Returns only the first failure for columnName, such as "BuyerName", and ignores any
        /// further failures for that property.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                var firstOrDefault = _validator.Validate(this).Errors.FirstOrDefault(e => e.PropertyName == columnName);
                if (firstOrDefault != null)
                {
                    return _validator == null ? string.Empty : firstOrDefault.ErrorMessage;
                }

                return string.Empty;
            }
        }
    }
}
