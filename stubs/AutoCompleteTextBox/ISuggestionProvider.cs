// Stand-in for AutoCompleteTextBox.Editors.ISuggestionProvider (AutoCompleteTextBox package, not served here): what the
// client's providers implement (src/Dispatch/Providers/*Provider.cs: `public IEnumerable GetSuggestions(string filter)`).
using System.Collections;

namespace AutoCompleteTextBox.Editors
{
    public interface ISuggestionProvider
    {
        IEnumerable GetSuggestions(string filter);
    }
}
