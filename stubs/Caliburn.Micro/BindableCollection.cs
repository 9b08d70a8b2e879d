// Stand-in for Caliburn.Micro (not served here): BindableCollection, an observable collection.
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;

namespace Caliburn.Micro
{
    public class BindableCollection<T> : ObservableCollection<T>
    {
        public BindableCollection()
        {
        }

        /// <summary>
        /// Null gives an empty collection here; Caliburn.Micro passes it to ObservableCollection,
        /// which throws.
        /// </summary>
        public BindableCollection(IEnumerable<T> collection)
            : base(collection ?? Enumerable.Empty<T>())
        {
        }

        public virtual void AddRange(IEnumerable<T> items)
        {
            foreach (var item in items)
            {
                Items.Add(item);
            }

            Refresh();
        }


        public void Refresh()
        {
            OnPropertyChanged(new PropertyChangedEventArgs(nameof(Count)));
            OnPropertyChanged(new PropertyChangedEventArgs("Item[]"));
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }
    }
}
