/*
 * Bindable user entry holding email, name, permit number and a selection flag, plus a composed
 * display string. Setters skip equal values. FirstName, LastName and IccPermitNumber also raise
 * FullNameAndIccNumber before their own name, because that string is rebuilt from them on each
 * read. IsSelected and the display string are NotMapped, so they stay out of data mapping.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations.Schema;

namespace Dispatch.Models.User
{
    public class UserEmailModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler? PropertyChanged;
        private string email;

        public string Email
        {
            get => email;
            set
            {
                // Strings compare by content, so assigning an equal copy raises nothing.
                if (email == value)
                {
                    return;
                }

                email = value;

                NotifyPropertyChangedEventHandler(ChangeEventArgs.Email);
            }
        }

        private string firstName;
        
        public string FirstName
        {
            get => firstName;
            set
            {
                if (firstName == value)
                {
                    return;
                }

                firstName = value;

                NotifyPropertyChangedEventHandler(ChangeEventArgs.FullNameAndIccNumber);
                NotifyPropertyChangedEventHandler(ChangeEventArgs.FirstName);
            }
        }

        /// <summary>
        /// Rebuilt on every read. For example, FirstName "A", LastName "B" and IccPermitNumber "7"
        /// give "A B (7)", and a null permit number gives "A B ()" because null interpolates as
        /// empty.
        /// </summary>
        [NotMapped]
        public string FullNameAndIccNumber => $"{FirstName} {LastName} ({IccPermitNumber})";
        
        /// <summary>
        /// Nullable, unlike the name fields, so a missing permit number is allowed and shows as
        /// empty parentheses in the display string.
        /// </summary>
        private string? iccPermitNumber;
        public string? IccPermitNumber
        {
            get => iccPermitNumber;
            set
            {
                if (iccPermitNumber == value)
                {
                    return;
                }

                iccPermitNumber = value;

                NotifyPropertyChangedEventHandler(ChangeEventArgs.FullNameAndIccNumber);
                NotifyPropertyChangedEventHandler(ChangeEventArgs.IccPermitNumber);
            }
        }

        /// <summary>
        /// Selection state only; changing it raises IsSelected alone and leaves the display string
        /// untouched.
        /// </summary>
        private bool isSelected;

        [NotMapped]
        public bool IsSelected
        {
            get => isSelected;
            set
            {
                if (isSelected == value)
                {
                    return;
                }

                isSelected = value;

                NotifyPropertyChangedEventHandler(ChangeEventArgs.IsSelected);
            }
        }

        private string lastName;
        public string LastName
        {
            get => lastName;
            set
            {
                if (lastName == value)
                {
                    return;
                }

                lastName = value;

                NotifyPropertyChangedEventHandler(ChangeEventArgs.FullNameAndIccNumber);
                NotifyPropertyChangedEventHandler(ChangeEventArgs.LastName);
            }
        }

        private int userId;
        public int UserId
        {
            get => userId;
            set
            {
                if (userId == value)
                {
                    return;
                }

                userId = value;

                NotifyPropertyChangedEventHandler(ChangeEventArgs.UserId);
            }
        }

        /// <summary>
        /// Common raise point; does nothing while no handler is attached.
        /// </summary>
        protected void NotifyPropertyChangedEventHandler(PropertyChangedEventArgs eventArgs)
        {
            PropertyChanged?.Invoke(this, eventArgs);
        }
    }
}
