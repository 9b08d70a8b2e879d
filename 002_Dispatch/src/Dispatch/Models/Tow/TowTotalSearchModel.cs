/*
 * Holds a date range and location for tow total queries and notifies listeners when any of them
 * changes; each setter skips equal values and raises one args object from ChangeEventArgs.
 */
using System.ComponentModel;

namespace Dispatch.Models.Tow
{
    public class TowTotalSearchModel 
        : INotifyPropertyChanged
    {
        /// <summary>
        /// Seeded with an empty handler, so the event starts non-null and invoking it is harmless
        /// with no outside subscribers.
        /// </summary>
        public event PropertyChangedEventHandler? PropertyChanged = (sender, e) => { };

        /// <summary>
        /// The dates are non-nullable and start at DateTime.MinValue until assigned.
        /// </summary>
        private DateTime endDate;
        public DateTime EndDate
        {
            get => endDate;
            set
            {
                if (endDate == value)
                {
                    return;
                }

                endDate = value;

                NotifyPropertyChangedEventHandler(ChangeEventArgs.EndDate);
            }
        }

        private int location;
        public int Location
        {
            get => location;
            set
            {
                if (location == value)
                {
                    return;
                }

                location = value;

                NotifyPropertyChangedEventHandler(ChangeEventArgs.Location);
            }
        }

        private DateTime startDate;
        public DateTime StartDate
        {
            get => startDate;
            set
            {
                if (startDate == value)
                {
                    return;
                }

                startDate = value;

                NotifyPropertyChangedEventHandler(ChangeEventArgs.StartDate);
            }
        }

        /// <summary>
        /// Protected, so a derived class can raise changes for its own properties.
        /// </summary>
        protected void NotifyPropertyChangedEventHandler(PropertyChangedEventArgs eventArgs)
        {
            PropertyChanged?.Invoke(this, eventArgs);
        }
    }
}
