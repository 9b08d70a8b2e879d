/*
 * Shows the messages of a FluentValidation result in a dialog and reports how the dialog was
 * closed. CloseWindow closes with a false result and Override closes with true, so the caller can
 * tell a cancel from an override. CanOverride is exposed for the view to bind to.
 */
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Caliburn.Micro;
using FluentValidation.Results;

namespace Dispatch.ViewModels.Validation
{
    public class ValidationErrorsViewModel : Screen
    {
        private bool _canOverride;
        private BindableCollection<string> _errors;

        public ValidationErrorsViewModel(ValidationResult validationResult, bool canOverride = false)
        {
            CanOverride = canOverride;

            // The collection starts empty and is filled one message at a time; each Add raises the
            // collection's own change event, not this property's setter.
            Errors = new BindableCollection<string>();
            
            // Only the message text of each failure is kept; the other fields of the failure are
            // dropped.
            foreach (var validationError in validationResult.Errors)
            {
                Errors.Add(validationError.ErrorMessage);
            }
        }

        public bool CanOverride
        {
            get { return _canOverride; }
            set
            {
                if (_canOverride == value) return;
                _canOverride = value;
                NotifyOfPropertyChange();
            }
        }

        public BindableCollection<string> Errors
        {
            get { return _errors; }
            set
            {
                if (Equals(_errors, value)) return;
                _errors = value;
                NotifyOfPropertyChange();
            }
        }

        public async Task CloseWindow()
        {
            await TryCloseAsync(false);
        }

        public async Task Override()
        {
            await TryCloseAsync(true);
        }

        /// <summary>
        /// Caliburn's PropertyChangedBase raises a change by name through NotifyOfPropertyChange.
        /// </summary>
        private void OnPropertyChanged([CallerMemberName] string propertyName = null) => NotifyOfPropertyChange(propertyName);
    }
}
