/*
 * Data holder that tracks a pending account's setup: address, city, entry date and location, plus
 * flags for addresses and signs.
 */
using System;
using System.ComponentModel;

namespace Common.DTOs.PendingAccount
{
    public class PendingAccountDto : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Nullable, so a pending entry can exist before it has an account id.
        /// </summary>
        public int? AccountId { get; set; }
        public string AccountName { get; set; }
        public string Address { get; set; }
        public bool AddressesEntered { get; set; }
        public bool AddressesSubmitted { get; set; }
        public string City { get; set; }
        public DateTime DateEntered { get; set; }
        public int Location { get; set; }
        public int PendingAccountId { get; set; }
        /// <summary>
        /// Optional link to a sign order; it stays null when there is none.
        /// </summary>
        public int? SignOrderId { get; set; }
        public bool SignsInstalled { get; set; }
        public bool SignsPaid { get; set; }
    }
}
