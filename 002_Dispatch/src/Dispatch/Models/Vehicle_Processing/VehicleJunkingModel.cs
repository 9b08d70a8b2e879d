/*
 * Bindable record of a vehicle being junked: its identity, tow details, buyer and the fees owed.
 * TotalFee, TotalStorageString, CalculatedDaysOfStorage, Purchaser and the F2 fee strings are
 * recomputed on each read. For that reason every setter whose field they use also raises their
 * names before its own, so bound views re-read them. Setters return early on equal values. Storage
 * days come from the tow date, capped at 30, unless DaysOfStorage pins an explicit count.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations.Schema;

namespace Dispatch.Models.Vehicle_Processing
{
    public class VehicleJunkingModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler? PropertyChanged;

        private VehicleBuyerNameModel? buyer;

        public VehicleBuyerNameModel? Buyer
        {
            get => buyer;
            set
            {
                // Static object.Equals handles null on either side and otherwise defers to the
                // buyer type's Equals, which is reference equality unless that type overrides it.
                if (Equals(buyer, value))
                {
                    return;
                }

                buyer = value;

                // Purchaser is built from Buyer's fields, so it is raised first for views that
                // show the combined text.
                NotifyPropertyChangedEventHandler(ChangeEventArgs.Purchaser);
                NotifyPropertyChangedEventHandler(ChangeEventArgs.Buyer);
            }
        }

        /// <summary>
        /// Resolved in a fixed order: a missing tow date gives 0 even if DaysOfStorage is set;
        /// otherwise an explicit DaysOfStorage wins, uncapped; otherwise the count is the whole
        /// days since the tow, capped at 30.
        /// </summary>
        [NotMapped]
        public int CalculatedDaysOfStorage
        {
            get
            {
                if (TowedDateTime is null)
                {
                    return 0;
                }

                if (DaysOfStorage is null)
                {
                    // TimeSpan.Days truncates toward zero against local DateTime.Now. For example,
                    // a tow 10 days 20 hours ago gives 10, and a tow 45 days ago gives 45, which
                    // is cut to 30 below. A tow date in the future yields 0 or a negative count,
                    // which passes the cap unchanged.
                    var storageDays = (DateTime.Now - TowedDateTime)?.Days;
                    // storageDays is an int? here but cannot be null, because TowedDateTime was
                    // checked above, so GetValueOrDefault just unwraps it.
                    return storageDays <= 30 ? storageDays.GetValueOrDefault() : 30;
                }

                return DaysOfStorage.GetValueOrDefault();
            }
            set
            {
                // Compares against the computed value, so setting the number already shown (say
                // 12, derived from the tow date) stores nothing and the count keeps tracking the
                // date. Any other value is stored in DaysOfStorage and from then on overrides the
                // date-based count, without the 30-day cap.
                if (CalculatedDaysOfStorage == value)
                {
                    return;
                }

                // While TowedDateTime is null the getter still reports 0, so a value stored here
                // only shows once a tow date exists.
                DaysOfStorage = value;

                NotifyPropertyChangedEventHandler(ChangeEventArgs.TotalFee);
                NotifyPropertyChangedEventHandler(ChangeEventArgs.TotalStorageString);
                NotifyPropertyChangedEventHandler(ChangeEventArgs.CalculatedDaysOfStorage);
            }
        }

        /// <summary>
        /// Null means storage days are derived from TowedDateTime; a value pins the count.
        /// </summary>
        private int? daysOfStorage;
        public int? DaysOfStorage
        {
            get => daysOfStorage;
            set
            {
                if (daysOfStorage == value)
                {
                    return;
                }

                daysOfStorage = value;

                // Raised for every derived value that reads the day count, so bound totals
                // refresh.
                NotifyPropertyChangedEventHandler(ChangeEventArgs.CalculatedDaysOfStorage);
                NotifyPropertyChangedEventHandler(ChangeEventArgs.TotalFee);
                NotifyPropertyChangedEventHandler(ChangeEventArgs.TotalStorageString);
                NotifyPropertyChangedEventHandler(ChangeEventArgs.DaysOfStorage);
            }
        }

        private string? iccInvoiceNumber;
        public string? IccInvoiceNumber
        {
            get => iccInvoiceNumber;
            set
            {
                if (iccInvoiceNumber == value)
                {
                    return;
                }

                iccInvoiceNumber = value;

                NotifyPropertyChangedEventHandler(ChangeEventArgs.IccInvoiceNumber);
            }
        }

        private string license;
        public string License
        {
            get => license;
            set
            {
                if (license == value)
                {
                    return;
                }

                license = value;

                NotifyPropertyChangedEventHandler(ChangeEventArgs.License);
            }
        }

        private string licenseState;
        public string LicenseState
        {
            get => licenseState;
            set
            {
                if (licenseState == value)
                {
                    return;
                }

                licenseState = value;

                NotifyPropertyChangedEventHandler(ChangeEventArgs.LicenseState);
            }
        }

        private int locationId;
        public int LocationId
        {
            get => locationId;
            set
            {
                if (locationId == value)
                {
                    return;
                }

                locationId = value;

                NotifyPropertyChangedEventHandler(ChangeEventArgs.LocationId);
            }
        }

        [NotMapped]
        public string Purchaser => $"{Buyer.BuyerName}, {Buyer.BuyerAddress1}, {Buyer.BuyerCity}, {Buyer.BuyerState} {Buyer.BuyerZip}";

        private decimal? scrapValue;
        public decimal? ScrapValue
        {
            get => scrapValue;
            set
            {
                if (scrapValue == value)
                {
                    return;
                }

                scrapValue = value;

                NotifyPropertyChangedEventHandler(ChangeEventArgs.ScrapValueString);
                NotifyPropertyChangedEventHandler(ChangeEventArgs.ScrapValue);
            }
        }

        /// <summary>
        /// Empty when unset; otherwise two decimals in the current culture. For example, 12.5
        /// becomes "12.50", or uses a comma separator in some cultures.
        /// </summary>
        [NotMapped]
        public string ScrapValueString
        {
            get
            {
                if (!ScrapValue.HasValue)
                {
                    return string.Empty;
                }

                return ScrapValue.Value.ToString("F2");
            }
        }

        private decimal? storageRate;
        public decimal? StorageRate
        {
            get => storageRate;
            set
            {
                if (storageRate == value)
                {
                    return;
                }

                storageRate = value;

                NotifyPropertyChangedEventHandler(ChangeEventArgs.TotalFee);
                NotifyPropertyChangedEventHandler(ChangeEventArgs.TotalStorageString);
                NotifyPropertyChangedEventHandler(ChangeEventArgs.StorageRate);
            }
        }

        /// <summary>
        /// A missing fee or rate counts as 0. For example, TowFee 150, StorageRate 25 and 40 days
        /// since the tow give 150 + 25 * 30 = 900. Storage is included here even when
        /// VehicleNotStored is true.
        /// </summary>
        public decimal TotalFee => (TowFee.GetValueOrDefault() + (StorageRate.GetValueOrDefault() * CalculatedDaysOfStorage));

        public string TotalStorageString
        {
            get
            {
                // VehicleNotStored starts true, so this stays empty until the vehicle is marked as
                // stored.
                if (VehicleNotStored)
                {
                    return string.Empty;
                }

                // Same storage product as in TotalFee, formatted with two decimals; for example,
                // rate 25 over 30 days gives "750.00".
                return (StorageRate.GetValueOrDefault() * CalculatedDaysOfStorage).ToString("F2");
            }
        }

        private DateTime? towedDateTime;
        public DateTime? TowedDateTime
        {
            get => towedDateTime;
            set
            {
                if (towedDateTime == value)
                {
                    return;
                }

                towedDateTime = value;

                // The tow date drives the automatic day count and both storage totals, so all
                // three are raised before TowedDateTime itself.
                NotifyPropertyChangedEventHandler(ChangeEventArgs.CalculatedDaysOfStorage);
                NotifyPropertyChangedEventHandler(ChangeEventArgs.TotalFee);
                NotifyPropertyChangedEventHandler(ChangeEventArgs.TotalStorageString);
                NotifyPropertyChangedEventHandler(ChangeEventArgs.TowedDateTime);
            }
        }

        private string? towedFrom;
        public string? TowedFrom
        {
            get => towedFrom;
            set
            {
                if (towedFrom == value)
                {
                    return;
                }

                towedFrom = value;

                NotifyPropertyChangedEventHandler(ChangeEventArgs.TowedFrom);
            }
        }

        private decimal? towFee;
        public decimal? TowFee
        {
            get => towFee;
            set
            {
                if (towFee == value)
                {
                    return;
                }

                towFee = value;

                // The fee feeds both the total and its formatted copy, so both are raised.
                NotifyPropertyChangedEventHandler(ChangeEventArgs.TotalFee);
                NotifyPropertyChangedEventHandler(ChangeEventArgs.TowFeeString);
                NotifyPropertyChangedEventHandler(ChangeEventArgs.TowFee);
            }
        }
        

        [NotMapped]
        public string TowFeeString
        {
            get
            {
                if (!TowFee.HasValue)
                {
                    return string.Empty;
                }

                return TowFee.Value.ToString("F2");
            }
        }

        private int towId;
        public int TowId
        {
            get => towId;
            set
            {
                if (towId == value)
                {
                    return;
                }

                towId = value;

                NotifyPropertyChangedEventHandler(ChangeEventArgs.TowId);
            }
        }

        private string? truckPlate;
        public string? TruckPlate
        {
            get => truckPlate;
            set
            {
                if (truckPlate == value)
                {
                    return;
                }

                truckPlate = value;

                NotifyPropertyChangedEventHandler(ChangeEventArgs.TruckPlate);
            }
        }

        private string vehicleColor;
        public string VehicleColor
        {
            get => vehicleColor;
            set
            {
                if (vehicleColor == value)
                {
                    return;
                }

                vehicleColor = value;

                NotifyPropertyChangedEventHandler(ChangeEventArgs.VehicleColor);
            }
        }

        private string vehicleMake;
        public string VehicleMake
        {
            get => vehicleMake;
            set
            {
                if (vehicleMake == value)
                {
                    return;
                }

                vehicleMake = value;

                NotifyPropertyChangedEventHandler(ChangeEventArgs.VehicleMake);
            }
        }

        private string vehicleModel;
        
        public string VehicleModel
        {
            get => vehicleModel;
            set
            {
                if (vehicleModel == value)
                {
                    return;
                }

                vehicleModel = value;

                NotifyPropertyChangedEventHandler(ChangeEventArgs.VehicleModel);
            }
        }

        /// <summary>
        /// Defaults to true, which blanks TotalStorageString; flipping it raises that string but
        /// not TotalFee, which ignores this flag.
        /// </summary>
        private bool vehicleNotStored = true;
        public bool VehicleNotStored
        {
            get => vehicleNotStored;
            set
            {
                if (vehicleNotStored == value)
                {
                    return;
                }

                vehicleNotStored = value;

                NotifyPropertyChangedEventHandler(ChangeEventArgs.TotalStorageString);
                NotifyPropertyChangedEventHandler(ChangeEventArgs.VehicleNotStored);
            }
        }


        private string vehicleYear;
        public string VehicleYear
        {
            get => vehicleYear;
            set
            {
                if (vehicleYear == value)
                {
                    return;
                }

                vehicleYear = value;

                NotifyPropertyChangedEventHandler(ChangeEventArgs.VehicleYear);
            }
        }

        private string? vin;
        public string? Vin
        {
            get => vin;
            set
            {
                if (vin == value)
                {
                    return;
                }

                vin = value;

                NotifyPropertyChangedEventHandler(ChangeEventArgs.Vin);
            }
        }

        /// <summary>
        /// Single raise point for every setter; it does nothing while no handler is subscribed.
        /// </summary>
        protected void NotifyPropertyChangedEventHandler(PropertyChangedEventArgs eventArgs)
        {
            PropertyChanged?.Invoke(this, eventArgs);
        }
    }
}
