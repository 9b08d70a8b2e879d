// Stand-in for AutoCompleteTextBox.Editors.AutoCompleteTextBox (AutoCompleteTextBox package, not served here): the
// control the views place as <editors:AutoCompleteTextBox x:Name="..."/>, setting Watermark, AllowUserDefinedValue
// and binding AutoCompletedItemSource (views/visitorcalls/CallsByAccountView.xaml); code-behind gives it the keyboard
// focus. The stand-in holds these values; the text box with its drop-down of suggestions is the real package's work.
using System.Collections;
using System.Windows;
using System.Windows.Controls;

namespace AutoCompleteTextBox.Editors
{
    public class AutoCompleteTextBox : Control
    {
        public static readonly DependencyProperty WatermarkProperty = DependencyProperty.Register(
            nameof(Watermark), typeof(string), typeof(AutoCompleteTextBox), new PropertyMetadata(null));

        public static readonly DependencyProperty AllowUserDefinedValueProperty = DependencyProperty.Register(
            nameof(AllowUserDefinedValue), typeof(bool), typeof(AutoCompleteTextBox), new PropertyMetadata(false));

        public static readonly DependencyProperty AutoCompletedItemSourceProperty = DependencyProperty.Register(
            nameof(AutoCompletedItemSource), typeof(IEnumerable), typeof(AutoCompleteTextBox), new PropertyMetadata(null));

        public string Watermark
        {
            get => (string)GetValue(WatermarkProperty);
            set => SetValue(WatermarkProperty, value);
        }

        public bool AllowUserDefinedValue
        {
            get => (bool)GetValue(AllowUserDefinedValueProperty);
            set => SetValue(AllowUserDefinedValueProperty, value);
        }

        public IEnumerable AutoCompletedItemSource
        {
            get => (IEnumerable)GetValue(AutoCompletedItemSourceProperty);
            set => SetValue(AutoCompletedItemSourceProperty, value);
        }
    }
}
