/*
 * An account id, optional start and end times and two 24-hour flags, sent together to set the
 * times of rules.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Common.DTOs.ParkingRule
{
    public class RulesSetTimesDto : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public int AccountId { get; set; }
        public DateTime? EndTime { get; set; }
        public bool Include24Hour { get; set; }
        public bool Is24Hours { get; set; }
        public DateTime? StartTime { get; set; }
    }
}
