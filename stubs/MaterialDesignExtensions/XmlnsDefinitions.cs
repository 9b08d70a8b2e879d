// Stand-in for the MaterialDesignExtensions package (not served here): the XAML namespace the views use
// (xmlns:mde="https://spiegelp.github.io/MaterialDesignExtensions/winfx/xaml"); the other views name
// clr-namespace:MaterialDesignExtensions.Controls;assembly=MaterialDesignExtensions, this assembly's name.
using System.Windows.Markup;

[assembly: XmlnsDefinition("https://spiegelp.github.io/MaterialDesignExtensions/winfx/xaml", "MaterialDesignExtensions.Controls")]
