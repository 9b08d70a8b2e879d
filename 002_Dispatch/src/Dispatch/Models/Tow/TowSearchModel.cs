/*
 * Holds tow search filters and raises PropertyChanged when one of them really changes, so a bound
 * view or listener can rerun its search. Every setter compares first and returns early on an equal
 * value, then stores it and raises through NotifyPropertyChangedEventHandler with an args object
 * taken from ChangeEventArgs. The account, driver and date filters are nullable, so they start
 * unset rather than at a default value.
 */
using System.ComponentModel;

namespace Dispatch.Models.Tow
{
    public class TowSearchModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Null until something subscribes; the null-conditional invoke in
        /// NotifyPropertyChangedEventHandler skips raising in that case.
        /// </summary>
        public event PropertyChangedEventHandler? PropertyChanged;

        private int? accountId;
        public int? AccountId
        {
            get => accountId;
            set
            {
                // Nullable comparison counts null and null as equal, so clearing a filter that is
                // already empty raises nothing.
                if (accountId == value)
                {
                    return;
                }

                accountId = value;

                NotifyPropertyChangedEventHandler(ChangeEventArgs.AccountId);
            }
        }

        private int? driverId;
        public int? DriverId
        {
            get => driverId;
            set
            {
                if (driverId == value)
                {
                    return;
                }

                driverId = value;

                NotifyPropertyChangedEventHandler(ChangeEventArgs.DriverId);
            }
        }

        private DateTime? endDate;
        public DateTime? EndDate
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

        /// <summary>
        /// Non-nullable, so an unset location reads as 0 rather than as absent.
        /// </summary>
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

        private int searchType;
        public int SearchType
        {
            get => searchType;
            set
            {
                if (searchType == value)
                {
                    return;
                }

                searchType = value;

                NotifyPropertyChangedEventHandler(ChangeEventArgs.SearchType);
            }
        }

        private DateTime? startDate;
        public DateTime? StartDate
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
        /// Single raise point for every setter; protected, so a derived class can raise changes for
        /// its own properties.
        /// </summary>
        protected void NotifyPropertyChangedEventHandler(PropertyChangedEventArgs eventArgs)
        {
            PropertyChanged?.Invoke(this, eventArgs);
        }
    }
}
