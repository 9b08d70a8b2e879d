/*
 * Bindable note record tying a text note to a tow and to the dispatcher who entered it. Each
 * setter returns early when the new value equals the stored one and otherwise raises
 * PropertyChanged with the matching ChangeEventArgs entry, so listeners hear only real edits. No
 * property is derived from another, so each change raises exactly one event.
 */
using System.ComponentModel;

namespace Dispatch.Models.TowNote
{
    public class TowNoteModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler? PropertyChanged;

        private int dispatcherId;

        public int DispatcherId
        {
            get => dispatcherId;
            set
            {
                if (dispatcherId == value)
                {
                    return;
                }

                dispatcherId = value;

                NotifyPropertyChangedEventHandler(ChangeEventArgs.DispatcherId);
            }
        }

        private string dispatcherName;
        public string DispatcherName
        {
            get => dispatcherName;
            set
            {
                // String == compares contents, so assigning an equal copy raises nothing, while
                // null and an empty string count as different and do raise.
                if (dispatcherName == value)
                {
                    return;
                }

                dispatcherName = value;

                NotifyPropertyChangedEventHandler(ChangeEventArgs.DispatcherName);
            }
        }

        /// <summary>
        /// DateTime equality compares ticks only, so two values that differ just in Kind count as
        /// equal and raise nothing.
        /// </summary>
        private DateTime enteredDateTime;
        public DateTime EnteredDateTime
        {
            get => enteredDateTime;
            set
            {
                if (enteredDateTime == value)
                {
                    return;
                }

                enteredDateTime = value;

                NotifyPropertyChangedEventHandler(ChangeEventArgs.EnteredDateTime);
            }
        }

        private int id;
        public int Id
        {
            get => id;
            set
            {
                if (id == value)
                {
                    return;
                }

                id = value;

                NotifyPropertyChangedEventHandler(ChangeEventArgs.Id);
            }
        }

        private string note;
        public string Note
        {
            get => note;
            set
            {
                if (note == value)
                {
                    return;
                }

                note = value;

                NotifyPropertyChangedEventHandler(ChangeEventArgs.Note);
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

        /// <summary>
        /// Shared by every setter; the null-conditional call skips raising when there are no
        /// subscribers.
        /// </summary>
        protected void NotifyPropertyChangedEventHandler(PropertyChangedEventArgs eventArgs)
        {
            PropertyChanged?.Invoke(this, eventArgs);
        }
    }
}
