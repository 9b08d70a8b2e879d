/*
 * Represents a visitor street address under a property. It validates itself with
 * VisitorAddressValidator for data-bound views through IDataErrorInfo and exposes PropertyChanged.
 */
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using Dispatch.Validation;
using FluentValidation.Results;
using PropertyChanged;

namespace Dispatch.Models
{
    public class VisitorAddressModel : INotifyPropertyChanged, IDataErrorInfo
    {
        private readonly VisitorAddressValidator? _validator = new VisitorAddressValidator();

        /// <summary>
        /// Starts with an empty handler, so raising the event needs no null check.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged = delegate { };

        /// <summary>
        /// Runs the full validator on every read and joins all messages with newlines. Returns an
        /// empty string when there are none.
        /// </summary>
        public string Error
        {
            get
            {
                var results = _validator?.Validate(this);

                if (results != null && results.Errors.Any())
                {
                    return string.Join(System.Environment.NewLine, results.Errors.Select(x => x.ErrorMessage).ToArray());
                }

                return string.Empty;
            }
        }

        public int PropertyId { get; set; }

        public int Id { get; set; }

        public string StreetAddress { get; set; }

        /// <summary>
        /// Returns only the first failure message whose PropertyName matches columnName, e.g.
        /// "StreetAddress", and otherwise an empty string.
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
