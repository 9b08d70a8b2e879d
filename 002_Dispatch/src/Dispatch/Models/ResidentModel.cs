/*
 * Holds a resident's unit, name, address link, authorizer, extra days and vehicles. It reports
 * problems to bound views through IDataErrorInfo by running ResidentValidator over the whole
 * object. Error joins every failure message, one per line, and the indexer returns only the first
 * failure for a named property.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Dispatch.Validation;
using FluentValidation.Results;

namespace Dispatch.Models
{
    public class ResidentModel : IDataErrorInfo
    {
        /// <summary>
        /// Built once per instance with false passed in. Each error query validates again against
        /// the current values, so edits show up on the next read.
        /// </summary>
        private readonly ResidentValidator? _validator = new ResidentValidator(false);
        
        public AddressModel? Address { get; set; }

        public int AddressId { get; set; }

        public string? AuthorizedBy { get; set; }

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

        public int ExtraDays { get; set; }

        public int Id { get; set; }

        public int LocationId { get; set; }

        public string Name { get; set; }

        public string Unit { get; set; }

        public List<VehicleModel>? Vehicles { get; set; }

        /// <summary>
        /// If the validator flags Name, asking for "Name" returns that message, while a property
        /// with no failure returns an empty string.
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
