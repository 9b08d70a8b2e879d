// Stand-in for AutoCompleteTextBox.Editors.AutoCompleteTextBox (AutoCompleteTextBox package, not served here): the
// control the views place as <editors:AutoCompleteTextBox x:Name="..."/>, setting Watermark, AllowUserDefinedValue
// and binding AutoCompletedItemSource (Views/VisitorCalls/CallsByAccountView.xaml); code-behind gives it the keyboard
// focus. The stand-in holds these values; the text box with its drop-down of suggestions is the real package's work.
// The pickers also bind Provider (the view model's ISuggestionProvider, e.g. AccountProvider), SelectedItem (the
// view model's picked item, e.g. SelectedAccount, two-way), DisplayMember (the item's property shown, e.g.
// PropertyName) and Text (the typed text, e.g. TowDetailView's AddressText, two-way).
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

        public static readonly DependencyProperty ProviderProperty = DependencyProperty.Register(
            nameof(Provider), typeof(ISuggestionProvider), typeof(AutoCompleteTextBox), new PropertyMetadata(null));

        public static readonly DependencyProperty SelectedItemProperty = DependencyProperty.Register(
            nameof(SelectedItem), typeof(object), typeof(AutoCompleteTextBox),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public static readonly DependencyProperty DisplayMemberProperty = DependencyProperty.Register(
            nameof(DisplayMember), typeof(string), typeof(AutoCompleteTextBox), new PropertyMetadata(null));

        public static readonly DependencyProperty TextProperty = DependencyProperty.Register(
            nameof(Text), typeof(string), typeof(AutoCompleteTextBox),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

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

        public ISuggestionProvider Provider
        {
            get => (ISuggestionProvider)GetValue(ProviderProperty);
            set => SetValue(ProviderProperty, value);
        }

        public object SelectedItem
        {
            get => GetValue(SelectedItemProperty);
            set => SetValue(SelectedItemProperty, value);
        }

        public string DisplayMember
        {
            get => (string)GetValue(DisplayMemberProperty);
            set => SetValue(DisplayMemberProperty, value);
        }

        /// <summary>
        /// Changing Text here never calls Provider.GetSuggestions, unlike the package's control,
        /// which passes the typed text to it as the filter.
        /// </summary>
        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }
    }
}
