// Stand-in for the AutoCompleteTextBox package (not served here): a namespace the client names in a using line
// (MainViewModel.EmailListsAndPermissions.cs: using AutoCompleteTextBox.Helpers;) but calls nothing from.
// A using line needs its namespace to exist; this marker makes it so and adds no API.
namespace AutoCompleteTextBox.Helpers
{
    internal static class NamespaceMarker
    {
    }
}
