/*
 * Offers the two fixed tow types whose text starts with the typed filter, so "C" yields CALL and
 * "P" yields PATROL.
 */
using AutoCompleteTextBox.Editors;
using System.Collections;

namespace Dispatch.Providers
{
	public class TowTypeProvider : ISuggestionProvider
	{
		private readonly List<string> TowTypes = new List<string>
		{
			"CALL",
			"PATROL"
		};

		public IEnumerable GetSuggestions(string filter)
		{
			// StartsWith(string) is case-sensitive, so a lowercase "c" matches neither entry.
			return TowTypes.Where(t => t.StartsWith(filter));
		}
	}
}
