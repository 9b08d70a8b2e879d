/*
 * Data holder for one sent form: recipient, sender, send time, location and a received flag.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations.Schema;

namespace Common.DTOs.Form
{
    public class SentFormDto : INotifyPropertyChanged
    {
        /// <summary>
        /// Declared to meet INotifyPropertyChanged; the auto-property setters shown here do not
        /// raise it.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        public string Description { get; set; }
        public string EmailAddress { get; set; }
        public int Id { get; set; }
        /// <summary>
        /// Excluded from Entity Framework mapping, so the selection state lives only in memory.
        /// </summary>
        [NotMapped]
        public bool IsSelected { get; set; }
        public int LocationId { get; set; }
        public bool Received { get; set; }
        public int SentBy { get; set; }
        public DateTime SentDateTime { get; set; }
    }
}
