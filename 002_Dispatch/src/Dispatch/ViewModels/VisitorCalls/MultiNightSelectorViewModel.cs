/*
 * A dialog for choosing a number of nights, with the upper limit supplied by the caller and shown
 * in the prompt. Cancel closes with a false dialog result and SelectValue closes with true.
 * NumberOfNights holds the chosen value.
 */
using Caliburn.Micro;
using System.Threading.Tasks;

namespace Dispatch.ViewModels.VisitorCalls
{
    public class MultiNightSelectorViewModel : Screen
    {
        private int _maxNights;
        /// <summary>
        /// Starts at 1, so accepting without changing anything selects one night.
        /// </summary>
        private int _numberOfNights = 1;
        private string _selectorText;

        public MultiNightSelectorViewModel(int maxNights)
        {
            MaxNights = maxNights;
            // The prompt is fixed at construction, so later changes to MaxNights do not update it.
            // For example, maxNights 3 gives "Select Number of Nights (max. 3)".
            SelectorText = $"Select Number of Nights (max. {maxNights})";
        }

        public int MaxNights
        {
            get => _maxNights;
            set
            {
                if (_maxNights == value)
                {
                    return;
                }

                _maxNights = value;

                NotifyOfPropertyChange(() => MaxNights);
            }
        }

        public int NumberOfNights
        {
            get => _numberOfNights;
            set
            {
                if (_numberOfNights == value)
                {
                    return;
                }

                _numberOfNights = value;

                NotifyOfPropertyChange(() => NumberOfNights);
            }
        }

        public string SelectorText
        {
            get => _selectorText;
            set
            {
                if (string.Equals(_selectorText, value))
                {
                    return;
                }

                _selectorText = value;

                NotifyOfPropertyChange(() => SelectorText);
            }
        }

        public async Task Cancel()
        {
            await TryCloseAsync(false);
        }

        public async Task SelectValue()
        {
            await TryCloseAsync(true);
        }
    }
}
