// Stand-in for the MaterialDesignThemes package (not served here): the XAML namespace the client's views use
// (xmlns:materialDesign / xmlns:md="http://materialdesigninxaml.net/winfx/xaml/themes").
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://materialdesigninxaml.net/winfx/xaml/themes", "MaterialDesignThemes.Wpf")]
