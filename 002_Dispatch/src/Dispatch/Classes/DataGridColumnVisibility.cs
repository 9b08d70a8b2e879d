/*
 * A Freezable whose only state is a bindable Data property of any type. Being a Freezable, an
 * instance kept in resources can hold a bound value and hand it to elements, such as DataGrid
 * columns, that sit outside the visual tree.
 */
using System.Windows;

namespace Dispatch.Classes
{
    public class DataGridColumnVisibility : Freezable
    {
        public static readonly DependencyProperty DataProperty =
            DependencyProperty.Register(nameof(Data), typeof(object), typeof(DataGridColumnVisibility), new UIPropertyMetadata(null));

        public object Data
        {
            get => GetValue(DataProperty);
            set => SetValue(DataProperty, value);
        }

        /// <summary>
        /// Freezable requires this factory for its clones to be created.
        /// </summary>
        protected override Freezable CreateInstanceCore() => new DataGridColumnVisibility();
    }
}
