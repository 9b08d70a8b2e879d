/*
 * Provides one shared PropertyChangedEventArgs per property name, so code that raises
 * PropertyChanged can pass a cached instance instead of allocating new arguments on every change.
 * Each field's PropertyName comes from nameof on the field itself, so renaming a field changes the
 * name that listeners receive. That name has to match the property being reported exactly, or
 * bindings to that property will not refresh.
 */
using System.ComponentModel;

namespace Dispatch.Models
{
    /// <summary>
    /// The instances are static and their PropertyName cannot change, so any number of objects can
    /// raise the same instance at once.
    /// </summary>
    public static class ChangeEventArgs
    {
        public static readonly PropertyChangedEventArgs AccountId = new(nameof(AccountId));
        public static readonly PropertyChangedEventArgs Buyer = new(nameof(Buyer));
        /// <summary>
        /// CalculatedDaysOfStorage and DaysOfStorage are separate names; raising one tells
        /// listeners nothing about the other.
        /// </summary>
        public static readonly PropertyChangedEventArgs CalculatedDaysOfStorage = new(nameof(CalculatedDaysOfStorage));
        public static readonly PropertyChangedEventArgs DaysOfStorage = new(nameof(DaysOfStorage));
        public static readonly PropertyChangedEventArgs DispatcherId = new(nameof(DispatcherId));
        public static readonly PropertyChangedEventArgs DispatcherName = new(nameof(DispatcherName));
        public static readonly PropertyChangedEventArgs DriverId = new(nameof(DriverId));
        public static readonly PropertyChangedEventArgs Email = new(nameof(Email));
        public static readonly PropertyChangedEventArgs EndDate = new(nameof(EndDate));
        public static readonly PropertyChangedEventArgs EnteredDateTime = new(nameof(EnteredDateTime));
        public static readonly PropertyChangedEventArgs FirstName = new(nameof(FirstName));
        /// <summary>
        /// The raised name is exactly "FullNameAndIccNumber", so the property it reports must carry
        /// that exact name.
        /// </summary>
        public static readonly PropertyChangedEventArgs FullNameAndIccNumber = new(nameof(FullNameAndIccNumber));
        public static readonly PropertyChangedEventArgs IccInvoiceNumber = new(nameof(IccInvoiceNumber));
        public static readonly PropertyChangedEventArgs IccPermitNumber = new(nameof(IccPermitNumber));
        /// <summary>
        /// Raises the name "Id"; a listener filtering on a longer name such as TowId or UserId will
        /// not match it.
        /// </summary>
        public static readonly PropertyChangedEventArgs Id = new(nameof(Id));
        public static readonly PropertyChangedEventArgs IsSelected = new(nameof(IsSelected));
        public static readonly PropertyChangedEventArgs LastName = new(nameof(LastName));
        public static readonly PropertyChangedEventArgs License = new(nameof(License));
        public static readonly PropertyChangedEventArgs LicenseState = new(nameof(LicenseState));
        public static readonly PropertyChangedEventArgs Location = new(nameof(Location));
        /// <summary>
        /// Location and LocationId are distinct names, so a change to both needs two raises.
        /// </summary>
        public static readonly PropertyChangedEventArgs LocationId = new(nameof(LocationId));
        public static readonly PropertyChangedEventArgs Note = new(nameof(Note));
        public static readonly PropertyChangedEventArgs Purchaser = new(nameof(Purchaser));
        public static readonly PropertyChangedEventArgs ScrapValue = new(nameof(ScrapValue));
        /// <summary>
        /// ScrapValue and ScrapValueString are reported separately; raising only the number leaves
        /// a binding to the text stale.
        /// </summary>
        public static readonly PropertyChangedEventArgs ScrapValueString = new(nameof(ScrapValueString));
        public static readonly PropertyChangedEventArgs SearchType = new(nameof(SearchType));
        public static readonly PropertyChangedEventArgs StartDate = new(nameof(StartDate));
        public static readonly PropertyChangedEventArgs StorageRate = new(nameof(StorageRate));
        public static readonly PropertyChangedEventArgs TotalFee = new(nameof(TotalFee));
        public static readonly PropertyChangedEventArgs TotalStorageString = new(nameof(TotalStorageString));
        /// <summary>
        /// TowFee and TowFeeString pair the same way: each has to be raised on its own.
        /// </summary>
        public static readonly PropertyChangedEventArgs TowFee = new(nameof(TowFee));
        public static readonly PropertyChangedEventArgs TowFeeString = new(nameof(TowFeeString));
        public static readonly PropertyChangedEventArgs TowId = new(nameof(TowId));
        public static readonly PropertyChangedEventArgs TowedDateTime = new(nameof(TowedDateTime));
        public static readonly PropertyChangedEventArgs TowedFrom = new(nameof(TowedFrom));
        public static readonly PropertyChangedEventArgs TruckPlate = new(nameof(TruckPlate));
        public static readonly PropertyChangedEventArgs UserId = new(nameof(UserId));
        public static readonly PropertyChangedEventArgs VehicleColor = new(nameof(VehicleColor));
        public static readonly PropertyChangedEventArgs VehicleMake = new(nameof(VehicleMake));
        public static readonly PropertyChangedEventArgs VehicleModel = new(nameof(VehicleModel));
        public static readonly PropertyChangedEventArgs VehicleNotStored = new(nameof(VehicleNotStored));
        public static readonly PropertyChangedEventArgs VehicleYear = new(nameof(VehicleYear));
        /// <summary>
        /// Vin is the last field; a new name needs its own field here before code can raise it.
        /// </summary>
        public static readonly PropertyChangedEventArgs Vin = new(nameof(Vin));
    }
}
